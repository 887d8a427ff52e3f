/*
 * Streams a TV firmware file for a software ID. A descriptor at content/tvfirmware/<id>.sw is read
 * as XML into SWXmlData, whose file_name names the binary in content/tvfirmware/<id>/. Both paths
 * must resolve inside the firmware folder and exist. The binary is sent whole or from the
 * requested byte offset, and then the response is ended. If either file is missing, the outcome is
 * only logged and nothing is written.
 */
using System;
using System.IO;
using System.Web;
using System.Xml.Serialization;

namespace Hotel_TV_Request_Handler
{
    class SWUpdateResponseStrategy : IResponseStrategy
    {
        private HttpApplication _app;
        private string _cmd;
        private string _software_id;
        private string _device_id;
        private int _offset;

        public SWUpdateResponseStrategy(HttpApplication app,
                                        string cmd,
                                        string software_id,
                                        string device_id,
                                        int offset)
        {
            _app = app;
            _cmd = cmd;
            _software_id = software_id;
            _device_id = device_id;
            _offset = offset;
        }

        public void Response()
        {
            _send();
        }

        private void _send()
        {
            // This ID tags every log line of one download, so the lines of concurrent downloads
            // can be told apart.
            string guId = Guid.NewGuid().ToString("N");
            Log.__LogString(this.GetType().Name, String.Format("Downloading ..... Download ID = {0} started!", guId));
            string firmwareDir = HttpContext.Current.Server.MapPath("~/content/tvfirmware/");
            string swPath = HttpContext.Current.Server.MapPath(String.Format("~/content/tvfirmware/{0}.sw", _software_id));
            Log.__LogString(this.GetType().Name, String.Format("{0}: SWUpdate sw file path = {1}", guId, swPath));

            // The folder check runs before File.Exists, so an ID such as "../x" that resolves
            // outside the firmware folder is treated as not found.
            if (_isInsideFolder(firmwareDir, swPath) && File.Exists(swPath)) // file found
            {
                Log.__LogString(this.GetType().Name, String.Format("{0}: SWUpdate *.sw file exists", guId));

                // read firmware parameters from sw file
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SWXmlData));
                StreamReader reader = new StreamReader(swPath);

                SWXmlData swXmlData = (SWXmlData)xmlSerializer.Deserialize(reader);

                Log.__LogString(this.GetType().Name, String.Format("{0}: SWUpdate sw file data:  software_id: {1}, software_version: {2}, file_name: {3}, file_size: {4}",
                                guId,
                                swXmlData.software_id,
                                swXmlData.software_version,
                                swXmlData.file_name,
                                swXmlData.file_size
                    ));

                // *.bem file path finding
                string bemPath = HttpContext.Current.Server.MapPath(String.Format("~/content/tvfirmware/{0}/{1}", _software_id, swXmlData.file_name));
                Log.__LogString(this.GetType().Name, String.Format("{0}: SWUpdate bem file path = {1}", guId, bemPath));
                // FullName is used for the check, so a file_name holding ".." is resolved before
                // the comparison.
                FileInfo fileInfo = new System.IO.FileInfo(bemPath);
                
                if (_isInsideFolder(firmwareDir, fileInfo.FullName) && fileInfo.Exists) // file found
                {
                    Log.__LogString(this.GetType().Name, String.Format("{0}: SWUpdate *.bem file exists", guId));
                    _app.Response.ClearContent();
                    _app.Response.AddHeader("Content-Disposition", "attachment; filename=" + fileInfo.Name);
                    _app.Response.ContentType = "application/octet-stream";
                    _app.Response.AddHeader("Accept-Ranges", "bytes");
                    _app.Response.AddHeader("Pragma", "no-cache");
                    _app.Response.AddHeader("HTTP/1.1 206 Partial Content", "");
                    // Unbuffered, so TransmitFile sends the file straight to the client.
                    _app.Response.Buffer = false;

                    if (_offset == 0)
                    {
                        _app.Response.TransmitFile(fileInfo.FullName);
                    }
                    else
                    {
                        // For example, a 1000-byte file with offset 400 gives "bytes
                        // 400-999/1000", and the last 600 bytes are sent.
                        _app.Response.AddHeader("Content-Range", String.Format("bytes {0}-{1}/{2}", _offset, fileInfo.Length-1, fileInfo.Length));
                        _app.Response.TransmitFile(fileInfo.FullName, _offset, fileInfo.Length-_offset);
                    }

                    _app.Response.End();
                }
                else // File not found
                {
                    Log.__LogString(this.GetType().Name, String.Format("{0}: SWUpdate *.bem file not found", guId));
                }
            }
            else // File not found
            {
                Log.__LogString(this.GetType().Name, String.Format("{0}: SWUpdate *.sw file not found", guId));
            }
        }

        private static bool _isInsideFolder(string folder, string path)
        {
            // A trailing separator is added so a sibling folder sharing the prefix fails: with
            // root C:\fw, a path under C:\fw2 does not start with C:\fw\. The comparison ignores
            // case, as Windows paths do.
            string root = Path.GetFullPath(folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
