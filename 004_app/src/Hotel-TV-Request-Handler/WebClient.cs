using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Requests to the hotel CMS back end (REST API on the Apache host)
    /// </summary>
    static class WebClient
    {
        const string CONFIG_PATH = @"C:\Apache2.4\htdocs\config.ini";

        /* back end address, e.g. http://host:port/ (config.ini, [APACHE] host) */
        public static string APACHE_HOST { get; private set; }

        /* this module's own host (IIS) */
        public static string IIS_HOST { get; private set; }

        static WebClient()
        {
            IniFile iniFile = new IniFile(CONFIG_PATH);
            APACHE_HOST = iniFile.IniReadValue("APACHE", "host");
            Log.__LogString(typeof(WebClient).Name, String.Format("APACHE_HOST={0}", APACHE_HOST));
        }

        public static void UpdateIISHost(string protocol, int port)
        {
            IIS_HOST = String.Format("{0}://localhost:{1}/", protocol, port);
            Log.__LogString(typeof(WebClient).Name, String.Format("ISS_HOST={0}", IIS_HOST));
        }

        public static string APIRequest(string host, string method)
        {
            return _send(host + method, "GET", null, null);
        }

        public static string APIRequest(string host, string method, string jsonBody)
        {
            return _send(host + method, "POST", "application/json", jsonBody);
        }

        /// <summary>
        /// relay a TV's WSRM service request to the back end, same path and content type
        /// </summary>
        public static string SendCustomWSRMServiceRequest(HttpRequest request, string requestData)
        {
            return _send(APACHE_HOST + request.Path.TrimStart('/'), "POST", request.ContentType, requestData);
        }

        private static string _send(string url, string httpMethod, string contentType, string body)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = httpMethod;

            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                webRequest.ContentType = contentType;
                webRequest.ContentLength = bytes.Length;

                using (Stream stream = webRequest.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }

            using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
