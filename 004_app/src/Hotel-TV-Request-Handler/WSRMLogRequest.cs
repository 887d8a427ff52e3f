using System.Web;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Status page of the module
    /// </summary>
    class WSRMLogRequest
    {
        public void Process(HttpApplication app)
        {
            app.Response.StatusCode = 200;
            app.Response.ContentType = "text/html";
            app.Response.Write(DataProvider.LogResponsePage());
            app.Response.End();
        }
    }
}
