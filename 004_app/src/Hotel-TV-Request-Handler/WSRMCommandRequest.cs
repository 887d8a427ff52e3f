using System.IO;
using System.Web;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Command pushed by the back end: JSON body for CommandFactory
    /// </summary>
    class WSRMCommandRequest
    {
        public void Process(HttpApplication app)
        {
            string json;
            using (StreamReader reader = new StreamReader(app.Request.InputStream))
            {
                json = reader.ReadToEnd();
            }

            CommandFactory.Run(json);

            app.Response.StatusCode = 200;
            app.Response.End();
        }
    }
}
