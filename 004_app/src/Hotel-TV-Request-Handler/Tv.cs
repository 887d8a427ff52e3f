namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Represent tv from B2B
    /// </summary>
    class Tv
    {
        /// <summary>
        /// Settable shorts with no range checks applied in this class.
        /// </summary>
        public short SmartHub { get; set; }       // Allow or disallow smarthub 
        public short Status { get; set; }        // Depend the license count or manually block {0, 1}
    }
}
