using System;
using System.Web;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Poll of a TV for a reverse (server to tv) request: ?device_id={serial number}
    /// </summary>
    class WSRMReverseRequest
    {
        public void Process(HttpApplication app)
        {
            string serialNumber = app.Request.QueryString["device_id"];
            WSRMLog.setTvSerial(serialNumber);
            B2BInfo info = B2BInfo.GetInstance;

            if (!String.IsNullOrEmpty(serialNumber) && info.TVS_SN.CheckExist(serialNumber))
            {
                Log.__LogString(this.GetType().Name, String.Format("Reverse request for tv {0}", serialNumber));
                info.TVS_SN.RemoveSingle(serialNumber);
                new WSRMReverseResponseStrategy(app, serialNumber).Response();
            }
            else
            {
                app.Response.StatusCode = 200;
                app.Response.End();
            }
        }
    }
}
