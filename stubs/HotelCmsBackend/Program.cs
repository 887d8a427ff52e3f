// STAND-IN: replaces the hotel CMS back end (an Apache/PHP REST host, not available) that the
// Hotel TV Request Handler (004) calls. A small HTTP server on 127.0.0.1 keeping its B2B data in memory.
//   GET  /restGetInitInformation   init_b2binfo command built from the data
//   GET  /restReverseList          the next queued command, {} when none
//   POST /restBootstrapBatch, /restUpdateTVs, /restNotifyTimeChanged   kept as received
//   POST .../WSRMService           a TV's relayed WSRM message: kept, answered SUCCESS relating to its MessageID
//   POST /control/command          a run's or test's command: applied to the data and queued for restReverseList
//   GET  /control/state            the data, the queue and everything received
// It grants no licence: LICENSE_COUNT starts at 0 and no TV is approved until a /control/command says so.
// Usage: mono HotelCmsBackend.exe PORT IIS_PORT SERVER_IP
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HotelCmsBackend
{
    class Program
    {
        static readonly object _lock = new object();
        static JObject _data;
        static readonly Queue<JObject> _queue = new Queue<JObject>();
        static readonly JObject _received = new JObject
        {
            ["bootstrap_batches"] = new JArray(),
            ["active_tvs"] = new JArray(),
            ["time_changes"] = new JArray(),
            ["wsrm_messages"] = new JArray(),
        };

        static void Main(string[] args)
        {
            _data = new JObject
            {
                ["AUTO_PROJECT"] = 1,
                ["LICENSE_COUNT"] = 0,
                ["LICENSE_ACTIVATION_TYPE"] = "auto",
                ["TVS"] = new JObject(),
                ["ROOMS"] = new JObject(),
                ["TVS_SN"] = new JArray(),
                ["IIS_PORT"] = int.Parse(args[1]),
                ["PROTOCOL"] = "http",
                ["SERVER_IP"] = args[2],
            };

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(String.Format("http://127.0.0.1:{0}/", args[0]));
            listener.Start();
            Console.WriteLine("hotel CMS back-end stand-in on http://127.0.0.1:{0}/", args[0]);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
            }
        }

        static void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string answer = "";
            string contentType = "application/json";
            Console.WriteLine("{0} {1} {2}", context.Request.HttpMethod, path, body);

            lock (_lock)
            {
                if (path == "/restGetInitInformation")
                {
                    answer = new JObject { ["command"] = "init_b2binfo", ["data"] = _data }.ToString(Formatting.None);
                }
                else if (path == "/restReverseList")
                {
                    answer = _queue.Count > 0 ? _queue.Dequeue().ToString(Formatting.None) : "{}";
                }
                else if (path == "/restBootstrapBatch")
                {
                    foreach (JToken batch in JArray.Parse(body))
                    {
                        ((JArray)_received["bootstrap_batches"]).Add(batch);
                    }
                }
                else if (path == "/restUpdateTVs")
                {
                    ((JArray)_received["active_tvs"]).Add(JObject.Parse(body));
                }
                else if (path == "/restNotifyTimeChanged")
                {
                    ((JArray)_received["time_changes"]).Add(JArray.Parse(body));
                }
                else if (path.EndsWith("/WSRMService"))
                {
                    answer = Wsrm(body);
                    contentType = "text/xml";
                }
                else if (path == "/control/command")
                {
                    JObject command = JObject.Parse(body);
                    Apply((string)command["command"], command["data"]);
                    _queue.Enqueue(command);
                }
                else if (path == "/control/state")
                {
                    answer = new JObject
                    {
                        ["data"] = _data,
                        ["queue"] = new JArray(_queue),
                        ["received"] = _received,
                    }.ToString();
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
            }

            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        // the command's effect on the back end's own data, as the module's CommandFactory applies it
        static void Apply(string command, JToken data)
        {
            JObject tvs = (JObject)_data["TVS"], rooms = (JObject)_data["ROOMS"];
            JArray sns = (JArray)_data["TVS_SN"];

            switch (command)
            {
                case "set_autoproject": _data["AUTO_PROJECT"] = (int)data; break;
                case "set_license_count": _data["LICENSE_COUNT"] = (int)data; break;
                case "add_license": _data["LICENSE_COUNT"] = (int)_data["LICENSE_COUNT"] + (int)data; break;
                case "sub_license": _data["LICENSE_COUNT"] = Math.Max(0, (int)_data["LICENSE_COUNT"] - (int)data); break;
                case "set_act_type": _data["LICENSE_ACTIVATION_TYPE"] = (string)data; break;
                case "add_sn":
                    foreach (JToken sn in data.Where(s => !sns.Any(x => (string)x == (string)s)).ToList()) sns.Add(sn);
                    break;
                case "update_sn": _data["TVS_SN"] = new JArray(data); break;
                case "remove_sn":
                    foreach (JToken sn in sns.Where(x => data.Any(s => (string)s == (string)x)).ToList()) sn.Remove();
                    break;
                case "add_tvs":
                case "update_tvs":
                    foreach (JProperty tv in ((JObject)data).Properties()) tvs[tv.Name] = tv.Value.DeepClone();
                    break;
                case "remove_tvs":
                    foreach (JProperty tv in ((JObject)data).Properties()) tvs.Remove(tv.Name);
                    break;
                case "add_rooms":
                case "update_rooms":
                    foreach (JProperty room in ((JObject)data).Properties()) rooms[room.Name] = room.Value.DeepClone();
                    break;
                case "remove_rooms":
                    foreach (JProperty room in ((JObject)data).Properties()) rooms.Remove(room.Name);
                    break;
                case "change_iis_data":
                    foreach (string key in new[] { "PROTOCOL", "SERVER_IP", "IIS_PORT" }) _data[key] = data[key];
                    break;
            }
        }

        // a TV's WSRM message relayed by the module: kept with its sender, answered SUCCESS
        static string Wsrm(string body)
        {
            XDocument request = XDocument.Parse(body);
            Func<string, string> value = name =>
                request.Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value.Trim()).FirstOrDefault() ?? "";
            XElement message = request.Descendants().First(e => e.Name.LocalName == "Body").Elements().First();

            ((JArray)_received["wsrm_messages"]).Add(new JObject
            {
                ["sn"] = value("Username"),
                ["message"] = message.Name.LocalName,
                ["MessageID"] = value("MessageID"),
                ["body"] = message.ToString(),
            });

            XNamespace env = "http://www.w3.org/2003/05/soap-envelope";
            XNamespace wsa = "http://schemas.xmlsoap.org/ws/2004/08/addressing";
            XNamespace ns3 = "http://www.samsung.com/wsrm/operationMsg";
            return new XDocument(new XElement(env + "Envelope",
                new XAttribute(XNamespace.Xmlns + "env", env), new XAttribute(XNamespace.Xmlns + "ns1", wsa), new XAttribute(XNamespace.Xmlns + "ns3", ns3),
                new XElement(env + "Header",
                    new XElement(wsa + "Action", value("Action") + "/Response"),
                    new XElement(wsa + "MessageID", Guid.NewGuid().ToString()),
                    new XElement(wsa + "RelatesTo", value("MessageID"))),
                new XElement(env + "Body",
                    new XElement(ns3 + (message.Name.LocalName + "Response"), new XElement(ns3 + "RESULT", "SUCCESS"))))).ToString();
        }
    }
}
