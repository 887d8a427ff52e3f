using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// SOAP request of a TV: NOTIFY, BOOTSTRAP command, other messages go to the back end
    /// </summary>
    class WSRMServiceRequest
    {
        private const string BOOTSTRAP = ".MO.MONITOR_OPERATION.BOOTSTRAP";
        private static readonly object _licenseMutex = new object();

        public void Process(HttpApplication app)
        {
            string requestData;
            using (StreamReader reader = new StreamReader(app.Request.InputStream))
            {
                requestData = reader.ReadToEnd();
            }

            XDocument document = XDocument.Parse(requestData);
            Dictionary<string, string> header = new Dictionary<string, string>();
            header["To"] = _value(document.Root, "To");
            header["ReplyTo"] = _value(_element(document.Root, "ReplyTo"), "Address");
            header["From"] = _value(_element(document.Root, "From"), "Address");
            header["MessageID"] = _value(document.Root, "MessageID");
            string serialNumber = _value(document.Root, "Username"); // tv serial number from WS-Security header

            WSRMLog.setTvSerial(serialNumber);
            WSRMLog.__LogString(String.Format("WSRM Service request body:\r\n{0}", requestData));
            Log.__LogString(this.GetType().Name, String.Format("WSRM Service request from tv {0}", serialNumber));

            if (!String.IsNullOrEmpty(serialNumber))
            {
                BaseModule.AddActiveTV(serialNumber);
            }

            XElement message = _element(document.Root, "Body").Elements().FirstOrDefault();
            string messageName = message == null ? "" : message.Name.LocalName;

            if (messageName == "NOTIFY")
            {
                new NotifyResponseStrategy(app, header).Response();
            }
            else if (messageName == "COMMAND" && _value(message, "MO_CMD") == BOOTSTRAP)
            {
                _bootstrap(app, header, serialNumber, message);
            }
            else
            {
                new WSRMServiceResponseStrategy(app, requestData).Response();
            }
        }

        /// <summary>
        /// licence of a tv: the one the back end gave it, or in auto activation one of the free licenses
        /// </summary>
        internal static Tv GetLicense(string serialNumber)
        {
            B2BInfo info = B2BInfo.GetInstance;

            lock (_licenseMutex)
            {
                Tv tv = info.TVS.GetValue(serialNumber);

                if (tv != null)
                {
                    return tv;
                }

                tv = new Tv();
                tv.SmartHub = B2BInfo.SMARTHUB_DISABLE;
                tv.Status = B2BInfo.LICENSE_UNAPPROVE;

                if (!String.IsNullOrEmpty(serialNumber) && info.LICENSE_ACTIVATION_TYPE == B2BInfo.ACTIVATION_TYPE_AUTO && info.LICENSE_COUNT > 0)
                {
                    info.DecrementLicenseCounter();
                    tv.Status = B2BInfo.LICENSE_APPROVE;

                    TvList tvs = new TvList();
                    tvs.Add(serialNumber, tv);
                    info.TVS.Update(tvs);
                    Log.__LogString(typeof(WSRMServiceRequest).Name, String.Format("License approved for tv {0}, LICENSE_COUNT: {1}", serialNumber, info.LICENSE_COUNT));
                }

                return tv;
            }
        }

        private void _bootstrap(HttpApplication app, Dictionary<string, string> header, string serialNumber, XElement message)
        {
            List<KeyValuePair<string, string>> moValues = new List<KeyValuePair<string, string>>();
            moValues.Add(new KeyValuePair<string, string>("SN", serialNumber));

            foreach (XElement mo in message.Descendants().Where(e => e.Name.LocalName == "MO"))
            {
                moValues.Add(new KeyValuePair<string, string>(_value(mo, "MO_PATH"), _value(mo, "MO_VALUE")));
            }

            BaseModule.AddToStack(moValues);

            B2BInfo info = B2BInfo.GetInstance;
            Tv tv = GetLicense(serialNumber);
            DST dst = new DST();

            String body = String.Format(DataProvider.GetBootstrapResponse(),
                                        DataProvider.GetMessageId(),                     // {0} - messageID
                                        header["To"],                                    // {1} - contact from request header
                                        header["ReplyTo"],                               // {2} - replyTo from request header
                                        header["From"],                                  // {3} - from from request header
                                        header["MessageID"],                             // {4} - bootstrap request from tv messageID
                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),   // {5} - CURRENT_TIME
                                        "",                                              // {6} - DRM_INFO
                                        tv.SmartHub,                                     // {7} - SMARTHUB_ENABLE
                                        tv.Status,                                       // {8} - LICENSE_APPROVED
                                        info.AUTO_PROJECT,                               // {9} - AUTO_PROJECT
                                        dst.TIME_ZONE_INDEX,                             // {10}
                                        dst.DAY_LIGHT_SAVING,                            // {11}
                                        dst.DAY_LIGHT_SAVING_MANUAL);                    // {12}

            app.Response.StatusCode = 200;
            app.Response.StatusDescription = "OK";
            app.Response.ContentType = "text/xml";
            app.Response.Write(body);

            WSRMLog.__LogString(String.Format("WSRM Service response body:\r\n{0}", body));
            Log.__LogString(this.GetType().Name, "Bootstrap response");
            app.Response.End();
        }

        private static XElement _element(XElement parent, string localName)
        {
            if (parent == null)
            {
                return null;
            }
            return parent.Descendants().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        private static string _value(XElement parent, string localName)
        {
            XElement element = _element(parent, localName);
            return element == null ? "" : element.Value.Trim();
        }
    }
}
