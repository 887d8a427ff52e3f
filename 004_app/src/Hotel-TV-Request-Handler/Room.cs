namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Represent room from B2B
    /// </summary>
    class Room
    {
        /// <summary>
        /// Plain settable property with no validation; any string is accepted.
        /// </summary>
        public string RoomNumber { get; set; }     // Defined by the hotel administrator
    }
}
