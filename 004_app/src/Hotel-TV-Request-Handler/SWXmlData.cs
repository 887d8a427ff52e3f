namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Firmware description, the content/tvfirmware/{software_id}.sw file
    /// </summary>
    public class SWXmlData
    {
        public string software_id { get; set; }
        public string software_version { get; set; }
        public string file_name { get; set; }
        public long file_size { get; set; }
    }
}
