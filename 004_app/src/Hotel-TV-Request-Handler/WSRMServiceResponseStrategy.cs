/*
 * Relays a WSRM service request: the incoming request and its body go to
 * WebClient.SendCustomWSRMServiceRequest. The returned string is logged and written back as XML
 * with status 200, and then the response is ended.
 */
using System;
using System.Web;

namespace Hotel_TV_Request_Handler
{
    class WSRMServiceResponseStrategy : IResponseStrategy
    {
        private HttpApplication _app;
        private String _requestData;

        public WSRMServiceResponseStrategy(HttpApplication app,
                                           String requestData)
        {
            Log.__LogString(this.GetType().Name, "WSRMServiceResponseStrategy constructor");
            _app = app;
            _requestData = requestData;
        }

        public void Response()
        {
            Log.__LogString(this.GetType().Name, "WSRMServiceResponseStrategy response");

            String response = WebClient.SendCustomWSRMServiceRequest(_app.Context.Request, _requestData);
            Log.__LogString(this.GetType().Name, String.Format("DEBUG: \n {0} \n", response));
            _app.Response.ContentType = "text/xml";
            _app.Response.StatusCode = 200;
            _app.Response.StatusDescription = "OK";
            // The status is 200 whatever the returned text contains.
            _app.Response.Write(response);
            _app.Response.End();
        }
    }
}
