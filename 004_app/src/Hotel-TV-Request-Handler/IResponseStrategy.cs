namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Answer to a TV request
    /// </summary>
    interface IResponseStrategy
    {
        void Response();
    }
}
