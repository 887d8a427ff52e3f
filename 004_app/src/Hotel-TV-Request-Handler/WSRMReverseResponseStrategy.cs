using System;
using System.Web;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Reverse request to a tv: SET of its B2B values
    /// </summary>
    class WSRMReverseResponseStrategy : IResponseStrategy
    {
        private const string BOOTSTRAP = ".MO.MONITOR_OPERATION.BOOTSTRAP";

        private HttpApplication _app;
        private string _serialNumber;

        public WSRMReverseResponseStrategy(HttpApplication app,
                                           string serialNumber)
        {
            Log.__LogString(this.GetType().Name, "WSRMReverseResponseStrategy constructor");
            _app = app;
            _serialNumber = serialNumber;
        }

        public void Response()
        {
            B2BInfo info = B2BInfo.GetInstance;
            string host = String.Format("{0}://{1}:{2}", info.PROTOCOL, info.SERVER_IP, info.IIS_PORT);
            Tv tv = info.TVS.GetValue(_serialNumber);

            string moSequence = _mo("SMARTHUB_ENABLE", tv == null ? B2BInfo.SMARTHUB_DISABLE : tv.SmartHub)
                              + _mo("LICENSE_APPROVED", tv == null ? B2BInfo.LICENSE_UNAPPROVE : tv.Status)
                              + _mo("AUTO_PROJECT", info.AUTO_PROJECT);

            String body = String.Format(DataProvider.GetReverseSetResponse(),
                                        DataProvider.uniqid(""), // {0} - messageID
                                        host,                    // {1} - from
                                        host,                    // {2} - replyTo
                                        host,                    // {3} - to
                                        moSequence);             // {4} - MO values

            _app.Response.StatusCode = 200;
            _app.Response.StatusDescription = "OK";
            _app.Response.ContentType = "text/xml";
            _app.Response.Write(body);

            WSRMLog.__LogString(String.Format("WSRM Reverse response body:\r\n{0}", body));
            Log.__LogString(this.GetType().Name, "WSRMReverseResponseStrategy response");
            _app.Response.End();
        }

        private static string _mo(string path, object value)
        {
            return String.Format("<ns1:MO><ns1:MO_PATH>{0}.{1}</ns1:MO_PATH><ns1:MO_VALUE>{2}</ns1:MO_VALUE></ns1:MO>", BOOTSTRAP, path, value);
        }
    }
}
