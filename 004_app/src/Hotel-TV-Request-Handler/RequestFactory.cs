/*
 * Routes each incoming request to a handler by looking for fixed substrings in the raw URL. The
 * checks run in a fixed order and the first match wins; a URL that matches none of them gets no
 * handler from here.
 */
using System;
using System.Web;

namespace Hotel_TV_Request_Handler
{
    class RequestFactory
    {
        private RequestFactory() { }

        public static void Run(HttpApplication application)
        {
            HttpContext context = application.Context;


            // avoid 100-continue in clients ( i.e python client )
            string expectHeader = application.Request.Headers["Expect"];

            // A request sending Expect: 100-continue is left unhandled unless its URL is for
            // WSRMService or WSRMCommand; returning here skips all routing below.
            if (expectHeader == "100-continue" && 
                !context.Request.RawUrl.Contains("WSRMService") && !context.Request.RawUrl.Contains("WSRMCommand"))
            {
                return;
            }

            // RawUrl includes the query string, so a matching substring there also selects a
            // handler.
            if (context.Request.RawUrl.Contains("WSRMReverse"))
            {
                // Only non-POST reverse requests are processed; a POST is just logged and gets no
                // handler.
                if (application.Request.HttpMethod != "POST")
                {
                    Log.__LogString(typeof(RequestFactory).Name, "WSRMReverse  HttpMethod!=POST");
                    new WSRMReverseRequest().Process(application);
                } else {
                    Log.__LogString(typeof(RequestFactory).Name, "WSRMReverse  HttpMethod==POST");
                }
            } else if (context.Request.RawUrl.Contains("WSRMService")) {
                Log.__LogString(typeof(RequestFactory).Name, "WSRMService request");
                new WSRMServiceRequest().Process(application);
            } else if (context.Request.RawUrl.Contains("WSRMCommand")) {
                Log.__LogString(typeof(RequestFactory).Name, "WSRMCommandRequest request");
                new WSRMCommandRequest().Process(application);
            } else if (context.Request.RawUrl.Contains("WSRMLog")) {
                Log.__LogString(typeof(RequestFactory).Name, "WSRMLogRequest request");
                new WSRMLogRequest().Process(application);
            } else if (context.Request.RawUrl.Contains("Hotel/servlet/SWUpdate")) {
                Log.__LogString(typeof(RequestFactory).Name, "SWUpdate request");
                new SWUpdateRequest().Process(application);
            }
        }
    }
}
