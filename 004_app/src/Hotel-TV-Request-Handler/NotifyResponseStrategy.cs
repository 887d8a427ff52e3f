/*
 * Writes the XML answer to a notify request. It fills a template from DataProvider with a new
 * message ID, values from the request header and a fixed SUCCESS status, and sends it with status
 * 200. It then logs the headers and body to the WSRM log and ends the response.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Hotel_TV_Request_Handler
{
    class NotifyResponseStrategy : IResponseStrategy
    {
        private HttpApplication _app;
        private Dictionary<string, string> _header;

        public NotifyResponseStrategy(HttpApplication app, 
                                      Dictionary<string, string> header)
        {
            Log.__LogString(this.GetType().Name, "NotifyResponseStrategy constructor");

            _app = app;
            _header = header;
        }

        public void Response()
        {
            String body = DataProvider.GetNotifyResponse();
            
            // The header dictionary must hold To, ReplyTo, From and MessageID; a missing key
            // throws KeyNotFoundException before anything is written.
            body = String.Format(body, 
                                 DataProvider.GetMessageId(), // {0} - messageID
                                 _header["To"],               // {1} - contact from request header
                                 _header["ReplyTo"],          // {2} - replyTo from request header (ThereAddress)
                                 _header["From"],             // {3} - from from request header
                                 _header["MessageID"],        // {4} - Notify request from tv messageID
                                 "SUCCESS");                  // {5} - Status

            _app.Response.StatusCode = 200;
            _app.Response.StatusDescription = "OK";
            _app.Response.ContentType = "text/xml";
            _app.Response.Write(body);

            // wsrm log response
            String headers = _app.Context.Server.UrlDecode(_app.Response.Headers.ToString());
            // The headers arrive as a URL-encoded query string; decoding them and turning each &
            // into a line break puts one header per log line, so "a=1&b=2" becomes two lines.
            headers = headers.Replace("&", "\r\n");
            WSRMLog.__LogString(String.Format("WSRM Service response headers:\r\n{0}", headers));
            WSRMLog.__LogString(String.Format("WSRM Service response body:\r\n{0}", body));

            Log.__LogString(this.GetType().Name, "NotifyResponseStrategy response");
            // Response.End stops the request by raising ThreadAbortException, which RequestModule
            // catches and ignores.
            _app.Response.End();
        }
    }
}
