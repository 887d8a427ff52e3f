using System.Web;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Firmware download: ?cmd=&software_id=&device_id=&offset=
    /// </summary>
    class SWUpdateRequest
    {
        public void Process(HttpApplication app)
        {
            int offset;
            int.TryParse(app.Request.QueryString["offset"], out offset);

            new SWUpdateResponseStrategy(app,
                                         app.Request.QueryString["cmd"],
                                         app.Request.QueryString["software_id"],
                                         app.Request.QueryString["device_id"],
                                         offset).Response();
        }
    }
}
