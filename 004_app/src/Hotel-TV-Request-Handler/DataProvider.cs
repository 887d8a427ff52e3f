/*
 * Supplies SOAP envelope templates for bootstrap, notify and reverse get, set and download
 * messages, plus an HTML status page built from the B2BInfo singleton and two generators of
 * unique-looking ids. The templates carry numbered composite-format slots, so they are complete
 * only after string.Format fills them. IniFile wraps the Win32 private-profile functions for
 * reading and writing INI values. B2BData, Command and SimpleData<T> are plain property bags with
 * public getters and setters for JSON-shaped data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Security.Cryptography; 



namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Holds static helpers only; being abstract, it is never instantiated.
    /// </summary>
    abstract class DataProvider
    {
        /// <summary>
        /// Slots 0-4 fill the header fields MessageID, From, ReplyTo, To and RelatesTo. Slots 5-12
        /// fill CURRENT_TIME through DAY_LIGHT_SAVING_MANUAL in the order they appear, and RESULT
        /// is fixed as SUCCESS. Values are inserted as raw text, so a value containing &lt; or
        /// &amp; must be XML-escaped first. The text holds no literal braces; any added later must
        /// be doubled, or string.Format throws FormatException.
        /// </summary>
        internal static string GetBootstrapResponse()
        {
            return @"<?xml version='1.0' encoding='UTF-8'?>
                                <env:Envelope xmlns:env='http://www.w3.org/2003/05/soap-envelope' xmlns:ns1='http://schemas.xmlsoap.org/ws/2004/08/addressing' xmlns:ns2='http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd' xmlns:ns3='http://www.samsung.com/wsrm/operationMsg'>
                                 <env:Header>
                                  <ns1:Action>http://samsung.com/sec/ws/2005/05/rm/Server/Command/Response</ns1:Action>
                                  <ns1:MessageID>{0}</ns1:MessageID>
                                  <ns1:From>
                                   <Address>{1}</Address>
                                  </ns1:From>
                                  <ns1:ReplyTo>
                                   <Address>{2}</Address>
                                  </ns1:ReplyTo>
                                  <ns1:To>{3}</ns1:To>
                                  <ns1:RelatesTo>{4}</ns1:RelatesTo>
                                  <ns2:Security>
                                   <ns2:UsernameToken>
                                    <ns2:Username>WSRMService</ns2:Username>
                                   </ns2:UsernameToken>
                                  </ns2:Security>
                                 </env:Header>
                                 <env:Body>
                                  <ns3:COMMANDResponse>
                                   <ns3:RESULT>SUCCESS</ns3:RESULT>
                                   <ns3:MO_CMD>.MO.MONITOR_OPERATION.BOOTSTRAP</ns3:MO_CMD>
                                   <ns3:MO_BASEPATH>.MO.MONITOR_OPERATION.BOOTSTRAP</ns3:MO_BASEPATH>
                                   <ns3:MO_SEQUENCE>
                                    <ns3:MO>
                                     <ns3:MO_PATH>CURRENT_TIME</ns3:MO_PATH>
                                     <ns3:MO_VALUE>{5}</ns3:MO_VALUE>
                                    </ns3:MO>
                                    <ns3:MO>
                                     <ns3:MO_PATH>DRM_INFO</ns3:MO_PATH>
                                     <ns3:MO_VALUE>{6}</ns3:MO_VALUE>
                                    </ns3:MO>
                                    <ns3:MO>
                                     <ns3:MO_PATH>SMARTHUB_ENABLE</ns3:MO_PATH>
                                     <ns3:MO_VALUE>{7}</ns3:MO_VALUE>
                                    </ns3:MO>
                                    <ns3:MO>
                                     <ns3:MO_PATH>LICENSE_APPROVED</ns3:MO_PATH>
                                     <ns3:MO_VALUE>{8}</ns3:MO_VALUE>
                                    </ns3:MO>
                                    <ns3:MO>
                                     <ns3:MO_PATH>AUTO_PROJECT</ns3:MO_PATH>
                                     <ns3:MO_VALUE>{9}</ns3:MO_VALUE>
                                    </ns3:MO>
                                    <ns3:MO>
                                     <ns3:MO_PATH>TIME_ZONE_INDEX</ns3:MO_PATH>
                                     <ns3:MO_VALUE>{10}</ns3:MO_VALUE>
                                    </ns3:MO>
                                    <ns3:MO>
                                     <ns3:MO_PATH>DAY_LIGHT_SAVING</ns3:MO_PATH>
                                     <ns3:MO_VALUE>{11}</ns3:MO_VALUE>
                                    </ns3:MO>
                                    <ns3:MO>
                                     <ns3:MO_PATH>DAY_LIGHT_SAVING_MANUAL</ns3:MO_PATH>
                                     <ns3:MO_VALUE>{12}</ns3:MO_VALUE>
                                    </ns3:MO>
                                   </ns3:MO_SEQUENCE>
                                  </ns3:COMMANDResponse>
                                 </env:Body>
                                </env:Envelope>";
        }

        /// <summary>
        /// Uses the same header slots 0-4 as the bootstrap template, with slot 5 as the RESULT
        /// text. Like the bootstrap template it uses the SOAP 1.2 envelope namespace, but it starts
        /// without an XML declaration.
        /// </summary>
        internal static string GetNotifyResponse()
        {
            return @"<env:Envelope xmlns:env='http://www.w3.org/2003/05/soap-envelope' xmlns:ns1='http://schemas.xmlsoap.org/ws/2004/08/addressing' xmlns:ns2='http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd' xmlns:ns3='http://www.samsung.com/wsrm/operationMsg'>
                            <env:Header>
                                <ns1:Action>http://samsung.com/sec/ws/2005/05/rm/Server/Notify/Response</ns1:Action>
                                <ns1:MessageID>{0}</ns1:MessageID>
                                <ns1:From>
                                    <Address>{1}</Address>
                                </ns1:From>
                                <ns1:ReplyTo>
                                    <Address>{2}</Address>
                                </ns1:ReplyTo>
                                <ns1:To>{3}</ns1:To>
                                <ns1:RelatesTo>{4}</ns1:RelatesTo>
                                <ns2:Security>
                                    <ns2:UsernameToken>
                                        <ns2:Username>WSRMService</ns2:Username>
                                    </ns2:UsernameToken>
                                </ns2:Security>
                            </env:Header>
                            <env:Body>
                                <ns3:NOTIFYResponse>
                                    <ns3:RESULT>{5}</ns3:RESULT>
                                </ns3:NOTIFYResponse>
                            </env:Body></env:Envelope>";
        }

        /// <summary>
        /// Slots 1-3 are base values that get fixed paths appended; e.g. a base B in slot 1 yields
        /// From B/RMDevice/WSRMService, so the base should not end with a slash. Slot 4 is pasted
        /// inside MO_SEQUENCE as raw markup, so it must already be well-formed MO elements. There
        /// is no RelatesTo slot, and the envelope uses the SOAP 1.1 namespace.
        /// </summary>
        internal static string GetReverseGetResponse()
        {
            return @"<?xml version='1.0' encoding='UTF-8'?>
                                <SOAP-ENV:Envelope xmlns:SOAP-ENV='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ns1='http://www.samsung.com/wsrm/operationMsg' xmlns:ns2='http://schemas.xmlsoap.org/ws/2004/08/addressing' xmlns:ns3='http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd'>
                                    <SOAP-ENV:Header>
                                        <ns2:MessageID>{0}</ns2:MessageID>
                                        <ns2:From>
                                            <ns2:Address>{1}/RMDevice/WSRMService</ns2:Address>
                                        </ns2:From>
                                        <ns2:ReplyTo>
                                            <ns2:Address>{2}/RMDevice/WSRMService</ns2:Address>
                                        </ns2:ReplyTo>
                                        <ns2:To>{3}/MagicInfo/WSRMReverse</ns2:To>
                                        <ns3:Security>
                                            <ns3:UsernameToken>
                                                <ns3:Username>WSRMService</ns3:Username>
                                            </ns3:UsernameToken>
                                        </ns3:Security>
                                        <ns2:Action>http://samsung.com/sec/ws/2005/05/rm/Device/Get</ns2:Action>
                                    </SOAP-ENV:Header>
                                    <SOAP-ENV:Body>
                                        <ns1:GET>
                                            <ns1:MO_SEQUENCE>
                                                {4}
                                            </ns1:MO_SEQUENCE>
                                        </ns1:GET>
                                    </SOAP-ENV:Body>
                                </SOAP-ENV:Envelope>";
        }

        /// <summary>
        /// Has the same slots and header as GetReverseGetResponse; only the Action and the SET body
        /// element differ, so header edits belong in all three reverse templates.
        /// </summary>
        internal static string GetReverseSetResponse()
        {
            return @"<?xml version='1.0' encoding='UTF-8'?>
                                <SOAP-ENV:Envelope xmlns:SOAP-ENV='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ns1='http://www.samsung.com/wsrm/operationMsg' xmlns:ns2='http://schemas.xmlsoap.org/ws/2004/08/addressing' xmlns:ns3='http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd'>
                                    <SOAP-ENV:Header>
                                        <ns2:MessageID>{0}</ns2:MessageID>
                                        <ns2:From>
                                            <ns2:Address>{1}/RMDevice/WSRMService</ns2:Address>
                                        </ns2:From>
                                        <ns2:ReplyTo>
                                            <ns2:Address>{2}/RMDevice/WSRMService</ns2:Address>
                                        </ns2:ReplyTo>
                                        <ns2:To>{3}/MagicInfo/WSRMReverse</ns2:To>
                                        <ns3:Security>
                                            <ns3:UsernameToken>
                                                <ns3:Username>WSRMService</ns3:Username>
                                            </ns3:UsernameToken>
                                        </ns3:Security>
                                        <ns2:Action>http://samsung.com/sec/ws/2005/05/rm/Device/Set</ns2:Action>
                                    </SOAP-ENV:Header>
                                    <SOAP-ENV:Body>
                                        <ns1:SET>
                                            <ns1:MO_SEQUENCE>
                                                {4}
                                            </ns1:MO_SEQUENCE>
                                        </ns1:SET>
                                    </SOAP-ENV:Body>
                                </SOAP-ENV:Envelope>";
        }

        /// <summary>
        /// Header slots match the other reverse templates. Slots 4-8 fill DOWNLOAD_TYPE,
        /// CONTENT_ID, CONTENT_LEN, CONTENT_TYPE and MO_DOWNLOAD, and slot 9 is raw MO markup, for
        /// ten arguments in all.
        /// </summary>
        internal static string GetReverseDownloadResponse()
        {
            return @"<?xml version='1.0' encoding='UTF-8'?>
                                <SOAP-ENV:Envelope xmlns:SOAP-ENV='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ns1='http://www.samsung.com/wsrm/operationMsg' xmlns:ns2='http://schemas.xmlsoap.org/ws/2004/08/addressing' xmlns:ns3='http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd'>
                                    <SOAP-ENV:Header>
                                        <ns2:MessageID>{0}</ns2:MessageID>
                                        <ns2:From>
                                            <ns2:Address>{1}/RMDevice/WSRMService</ns2:Address>
                                        </ns2:From>
                                        <ns2:ReplyTo>
                                            <ns2:Address>{2}/RMDevice/WSRMService</ns2:Address>
                                        </ns2:ReplyTo>
                                        <ns2:To>{3}/MagicInfo/WSRMReverse</ns2:To>
                                        <ns3:Security>
                                            <ns3:UsernameToken>
                                                <ns3:Username>WSRMService</ns3:Username>
                                            </ns3:UsernameToken>
                                        </ns3:Security>
                                        <ns2:Action>http://samsung.com/sec/ws/2005/05/rm/Device/Download</ns2:Action>
                                    </SOAP-ENV:Header>
                                    <SOAP-ENV:Body>
                                        <ns1:DOWNLOAD>
                                        <ns1:DOWNLOAD_TYPE>{4}</ns1:DOWNLOAD_TYPE>
                                        <ns1:CONTENT_ID>{5}</ns1:CONTENT_ID>
                                        <ns1:CONTENT_LEN>{6}</ns1:CONTENT_LEN>
                                        <ns1:CONTENT_TYPE>{7}</ns1:CONTENT_TYPE>
                                        <ns1:MO_DOWNLOAD>{8}</ns1:MO_DOWNLOAD>
                                        <ns1:MO_SEQUENCE>
                                            {9}
                                        </ns1:MO_SEQUENCE>
                                        </ns1:DOWNLOAD>
                                    </SOAP-ENV:Body>
                                </SOAP-ENV:Envelope>";
        }

        /// <summary>
        /// Builds the prefix followed by 8 hex digits of whole seconds since the Unix epoch and 5
        /// hex digits of the sub-second part in microseconds.
        /// </summary>
        internal static string uniqid (string prefix)
        {
		    // Subtraction works on raw ticks, so the Unspecified kind of the epoch value does not
		    // shift the result.
		    double dbl = (DateTime.UtcNow - new DateTime (1970, 1, 1, 0, 0, 0)).TotalMilliseconds / 1000.0;
		    int sec = (int) Math.Floor (dbl);
		    // The fraction times 1000000 truncates to a value from 0 to 999999.
		    int usec = (int) ((dbl - Math.Floor (dbl)) * 1000000);
            // For example, dbl 100.25 gives sec 100, written as 00000064, and usec 250000, written
            // as 3d090, so prefix "a" yields a000000643d090. Five hex digits always suffice
            // because 999999 is 0xF423F.
            string uid = prefix + sec.ToString ("x8") + usec.ToString ("x5");
		    return uid;
	    }

        /// <summary>
        /// Renders the singleton's AUTO_PROJECT, LICENSE_COUNT and activation type, then one div
        /// per TV and per TVS_SN entry; empty collections leave their spans empty.
        /// </summary>
        internal static string LogResponsePage ()
        {
            // Reads from the singleton on every call, so the page shows the values current at
            // request time.
            B2BInfo info = B2BInfo.GetInstance;
            int AUTO_PROJECT = info.AUTO_PROJECT;
            int LICENSE_COUNT = info.LICENSE_COUNT;
            string LICENSE_ACTIVATION_TYPE = info.LICENSE_ACTIVATION_TYPE;
            // TVS maps string keys to Tv objects that carry SmartHub and Status; TVS_SN maps
            // string keys to ints.
            Dictionary<string, Tv> TVS = info.TVS.GetList();
            Dictionary<string, int> TVS_SN = info.TVS_SN.GetList();

            string tvsText = "", tvsSnText = "";
            // ToList copies the pairs into a list first, and the loop walks that list.
            foreach( KeyValuePair<string, Tv> kv in TVS.ToList())
            {
                // Keys and values are inserted without HTML encoding.
                tvsText += string.Format("<div>{0}   SmartHub: {1} Status: {2}</div>", kv.Key, kv.Value.SmartHub, kv.Value.Status);
            }

            foreach (KeyValuePair<string, int> kv in TVS_SN.ToList ())
            {
                tvsSnText += string.Format ("<div>Key = {0}, Value = {1}</div>", kv.Key, kv.Value);
            }

            // Uses slots 0-4 only; the inline style contains no braces, which string.Format would
            // otherwise require to be doubled.
            string htmlPage = string.Format(@"
                <html>
                    <head>
                        <title>Request module UI</title>
                    </head>
                    <body>
                        <div>AUTO_PROJECT = <span style='color: red'>{0}</span></div>
                        <div>LICENSE_COUNT = <span style='color: red'>{1}</span></div>
                        <div>LICENSE_ACTIVATION_TYPE = <span style='color: red'>{2}</span></div>
                        <div>TVS = <span style='color: red'>{3}</span></div>
                        <div>TVS_SN = <span style='color: red'>{4}</span></div>
                    </body>
                </html>
            ", AUTO_PROJECT, LICENSE_COUNT, LICENSE_ACTIVATION_TYPE, tvsText, tvsSnText);

            return htmlPage;
       }

      
        /// <summary>
        /// Hashes the text of a fresh GUID with MD5 and lays the 32 hex digits out as 8-4-4-4-12.
        /// For example, digits 0123456789abcdef0123456789abcdef become
        /// 01234567-89ab-cdef-0123-456789abcdef.
        /// </summary>
        internal static string GetMessageId()
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(Guid.NewGuid().ToString());
            byte[] hash = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < hash.Length; i++)
            {
                // x2 keeps leading zeros, so 16 bytes always give exactly 32 characters, which the
                // Substring offsets below rely on.
                sb.Append(hash[i].ToString("x2"));
            }

            string stringId = sb.ToString();

            // Offsets 0, 8, 12, 16 and 20 with lengths 8, 4, 4, 4 and 12 cover all 32 characters.
            return String.Format("{0}-{1}-{2}-{3}-{4}",
                stringId.Substring(0,8),
                stringId.Substring(8,4),
                stringId.Substring(12, 4),
                stringId.Substring(16, 4),
                stringId.Substring(20, 12)
                );
        }
    }

    /// <summary>
    /// A thin wrapper over the Win32 private-profile calls for a single INI file path.
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// Passed unchanged to Windows. A name without a full path is looked up by those functions
        /// in the Windows directory, not the working directory.
        /// </summary>
        public string path;

        /// <summary>
        /// Declared without CharSet, so strings are marshalled as ANSI by default.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
            string key, string val, string filePath);
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
                 string key, string def, System.Text.StringBuilder retVal,
            int size, string filePath);

        /// <summary>
        /// INIPATH
        /// </summary>
        /// <param name="INIPath">FilePath</param>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }
        /// <summary>
        /// Write Data to the INI File
        /// </summary>
        /// <param name="Section">Section name</param>
        /// <param name="Key"> Key Name</param>
        /// <param name="Value"> Value Name</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // The return value is ignored, so a failed write is not reported.
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        /// <summary>
        /// Read Data Value From the Ini File
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            // The buffer holds 255 characters, so a longer value comes back cut to 254. A missing
            // section or key returns the empty default.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
        }
    }

    /// <summary>
    /// Plain holder with public getters and setters, so Newtonsoft can populate it from a JSON
    /// object whose keys match these names.
    /// </summary>
    class B2BData
    {
        public int AUTO_PROJECT { get; set; }

        public int LICENSE_COUNT { get; set; }

        public string LICENSE_ACTIVATION_TYPE { get; set; }

        public TvList TVS { get; set; }

        public RoomList ROOMS { get; set; }

        public List<string> TVS_SN { get; set; }

        public int IIS_PORT { get; set; }

        public string PROTOCOL { get; set; }

        public string SERVER_IP { get; set; }
    }

    /// <summary>
    /// Holds only the command name. A JSON object shaped {"command":"x","data":...} binds to
    /// SimpleData&lt;T&gt; when T matches the data.
    /// </summary>
    class Command
    {
        public string command { get; set; }
    }

    /// <summary>
    /// T is the payload type, e.g. SimpleData&lt;int&gt; for a numeric value.
    /// </summary>
    class SimpleData<T> : Command
    {
        public T data { get; set; }
    }
}
