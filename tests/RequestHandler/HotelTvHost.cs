using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace HotelBackend.Tests.RequestHandler
{
    /// <summary>
    /// The module as the README starts it (004_app/start: back-end stand-in, fastcgi-mono-server4, nginx) in a
    /// temporary working folder on free ports; stopped through its pid files.
    /// </summary>
    public sealed class HotelTvHost : IDisposable
    {
        public readonly string Url;
        public readonly string CmsUrl;
        public readonly string WorkDir = Path.Combine(Path.GetTempPath(), "hotel-tv-" + Guid.NewGuid().ToString("N"));

        public HotelTvHost()
        {
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(SourceFile()), "..", ".."));
            int port = FreePort(), cmsPort = FreePort();
            ProcessStartInfo start = new ProcessStartInfo("bash", "-c '\"$0\" \"$1\" > \"$1.log\" 2>&1' \"" +
                Path.Combine(root, "004_app", "start") + "\" \"" + WorkDir + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["HOTEL_TV_PORT"] = port.ToString();
            start.EnvironmentVariables["HOTEL_TV_FCGI_PORT"] = FreePort().ToString();
            start.EnvironmentVariables["HOTEL_CMS_PORT"] = cmsPort.ToString();
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new Exception(File.ReadAllText(WorkDir + ".log"));
                }
            }
            Url = "http://127.0.0.1:" + port + "/";
            CmsUrl = "http://127.0.0.1:" + cmsPort + "/";
        }

        public void Dispose()
        {
            string[] pids = Directory.GetFiles(WorkDir, "*.pid").Select(file => File.ReadAllText(file).Trim()).ToArray();
            Process.Start("kill", string.Join(" ", pids)).WaitForExit();
            foreach (string pid in pids)
            {
                for (int i = 0; i < 50 && Running(pid); i++)
                {
                    Thread.Sleep(100);
                }
            }
            Directory.Delete(WorkDir, true);
            File.Delete(WorkDir + ".log");
        }

        private static bool Running(string pid)
        {
            try
            {
                return File.ReadAllText("/proc/" + pid + "/stat").Split(' ')[2] != "Z";
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static string SourceFile([CallerFilePath] string path = "")
        {
            return path;
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>status and body of an HTTP request to the module (path under Url)</summary>
        public Tuple<int, byte[]> Send(string path, string body = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + path);
            if (body != null)
            {
                request.Method = "POST";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (MemoryStream content = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(content);
                return Tuple.Create((int)response.StatusCode, content.ToArray());
            }
        }

        public string Text(string path, string body = null)
        {
            return Encoding.UTF8.GetString(Send(path, body).Item2);
        }

        /// <summary>a command queued in the back-end stand-in, for the module's restReverseList poll</summary>
        public void Queue(string command)
        {
            new WebClient().UploadString(CmsUrl + "control/command", command);
        }

        /// <summary>the stand-in's data and all it received</summary>
        public JObject CmsState()
        {
            return JObject.Parse(new WebClient().DownloadString(CmsUrl + "control/state"));
        }

        /// <summary>waits up to 60 s (the module polls every 4, 5 and 25 s) until the condition holds</summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 240 && !condition(); i++)
            {
                Thread.Sleep(250);
            }
            Assert.True(condition());
        }

        /// <summary>a TV's WSRM SOAP request; the serial number is the WS-Security user name</summary>
        public static string Soap(string serialNumber, string messageId, string body)
        {
            return "<?xml version='1.0' encoding='UTF-8'?>" +
                "<env:Envelope xmlns:env='http://www.w3.org/2003/05/soap-envelope' xmlns:ns1='http://schemas.xmlsoap.org/ws/2004/08/addressing'" +
                " xmlns:ns2='http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd' xmlns:ns3='http://www.samsung.com/wsrm/operationMsg'>" +
                "<env:Header><ns1:Action>http://samsung.com/sec/ws/2005/05/rm/Device/Command</ns1:Action><ns1:MessageID>" + messageId + "</ns1:MessageID>" +
                "<ns1:From><Address>http://10.0.0.5:8080/RMDevice/WSRMService</Address></ns1:From>" +
                "<ns1:ReplyTo><Address>http://10.0.0.5:8080/RMDevice/WSRMService</Address></ns1:ReplyTo>" +
                "<ns1:To>http://server/MagicInfo/WSRMService</ns1:To>" +
                "<ns2:Security><ns2:UsernameToken><ns2:Username>" + serialNumber + "</ns2:Username></ns2:UsernameToken></ns2:Security></env:Header>" +
                "<env:Body>" + body + "</env:Body></env:Envelope>";
        }

        public static string Bootstrap(string serialNumber, string messageId)
        {
            return Soap(serialNumber, messageId, "<ns3:COMMAND><ns3:MO_CMD>.MO.MONITOR_OPERATION.BOOTSTRAP</ns3:MO_CMD><ns3:MO_SEQUENCE>" +
                "<ns3:MO><ns3:MO_PATH>.MO.MONITOR_OPERATION.BOOTSTRAP.MODEL</ns3:MO_PATH><ns3:MO_VALUE>HG43EJ690</ns3:MO_VALUE></ns3:MO>" +
                "</ns3:MO_SEQUENCE></ns3:COMMAND>");
        }
    }

    [CollectionDefinition("Hotel TV host")]
    public class HotelTvHostCollection : ICollectionFixture<HotelTvHost>
    {
    }
}
