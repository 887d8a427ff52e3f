using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace HotelBackend.Tests.RequestHandler
{
    /// <summary>
    /// Each request kind through the running module (web.config -> RequestModule -> RequestFactory), and its sync
    /// with the back-end stand-in.
    /// </summary>
    [Collection("Hotel TV host")]
    public class RequestTests
    {
        private readonly HotelTvHost host;

        public RequestTests(HotelTvHost host)
        {
            this.host = host;
        }

        [Fact]
        public void Notify_IsAnsweredSuccessRelatingToTheRequest()
        {
            string answer = host.Text("MagicInfo/WSRMService", HotelTvHost.Soap("NOTIFY-TV", "msg-notify-1",
                "<ns3:NOTIFY><ns3:EVENT_PATH>.MO.MONITORING_INFO.POWER</ns3:EVENT_PATH></ns3:NOTIFY>"));

            Assert.Contains("<ns3:RESULT>SUCCESS</ns3:RESULT>", answer);
            Assert.Contains("<ns1:RelatesTo>msg-notify-1</ns1:RelatesTo>", answer);
        }

        [Fact]
        public void Bootstrap_ApprovesOnlyWithAFreeLicence_AndSendsItsValuesToTheBackEnd()
        {
            Assert.Matches("LICENSE_APPROVED</ns3:MO_PATH>\\s*<ns3:MO_VALUE>0<", host.Text("MagicInfo/WSRMService", HotelTvHost.Bootstrap("BOOT-TV-1", "msg-boot-1")));

            host.Queue("{\"command\":\"set_license_count\",\"data\":1}");
            HotelTvHost.WaitFor(() => host.Text("WSRMLog").Contains("LICENSE_COUNT = <span style='color: red'>1</span>"));

            Assert.Matches("LICENSE_APPROVED</ns3:MO_PATH>\\s*<ns3:MO_VALUE>1<", host.Text("MagicInfo/WSRMService", HotelTvHost.Bootstrap("BOOT-TV-2", "msg-boot-2")));
            Assert.Contains("LICENSE_COUNT = <span style='color: red'>0</span>", host.Text("WSRMLog"));
            HotelTvHost.WaitFor(() => host.CmsState()["received"]["bootstrap_batches"].Any(batch =>
                batch.ToString().Contains("BOOT-TV-1") && batch.ToString().Contains("HG43EJ690")));
        }

        [Fact]
        public void OtherWsrmMessage_IsRelayedToTheBackEnd()
        {
            string answer = host.Text("MagicInfo/WSRMService", HotelTvHost.Soap("RELAY-TV", "msg-get-1",
                "<ns3:GETResponse><ns3:MO><ns3:MO_PATH>.MO.DISPLAY_CONF.VOLUME</ns3:MO_PATH><ns3:MO_VALUE>12</ns3:MO_VALUE></ns3:MO></ns3:GETResponse>"));

            Assert.Contains("<ns1:RelatesTo>msg-get-1</ns1:RelatesTo>", answer);
            Assert.Contains(host.CmsState()["received"]["wsrm_messages"], message => (string)message["sn"] == "RELAY-TV");
        }

        [Fact]
        public void QueuedCommands_ReachB2BInfo_AndUpdateTimeReachesTheBackEnd()
        {
            host.Queue("{\"command\":\"update_tvs\",\"data\":{\"SYNC-TV\":{\"SmartHub\":1,\"Status\":1}}}");
            host.Queue("{\"command\":\"update_time\"}");

            HotelTvHost.WaitFor(() => host.Text("WSRMLog").Contains("<div>SYNC-TV   SmartHub: 1 Status: 1</div>"));
            HotelTvHost.WaitFor(() => host.CmsState()["received"]["time_changes"].Any(change => (string)change[0]["Key"] == "TIME_ZONE_INDEX"));
        }

        [Fact]
        public void Reverse_AnswersAPendingTvOnceThenNothing()
        {
            host.Text("MagicInfo/WSRMCommand", "{\"command\":\"add_sn\",\"data\":[\"REVERSE-TV\"]}");

            Assert.Contains("Device/Set", host.Text("MagicInfo/WSRMReverse?device_id=REVERSE-TV"));
            Assert.Empty(host.Send("MagicInfo/WSRMReverse?device_id=REVERSE-TV").Item2);
        }

        [Fact]
        public void Command_ChangesB2BInfo()
        {
            host.Text("MagicInfo/WSRMCommand", "{\"command\":\"set_autoproject\",\"data\":7}");

            Assert.Contains("AUTO_PROJECT = <span style='color: red'>7</span>", host.Text("WSRMLog"));
        }

        [Fact]
        public void SWUpdate_SendsTheFirmwareFromItsOffset_OnlyInsideTheFirmwareFolder()
        {
            string firmware = Path.Combine(host.WorkDir, "site", "content", "tvfirmware");
            byte[] bem = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            Directory.CreateDirectory(Path.Combine(firmware, "T-FW"));
            File.WriteAllBytes(Path.Combine(firmware, "T-FW", "fw.bem"), bem);
            string sw = "<SWXmlData><software_id>T-FW</software_id><software_version>1</software_version><file_name>{0}</file_name><file_size>5000</file_size></SWXmlData>";
            File.WriteAllText(Path.Combine(firmware, "T-FW.sw"), string.Format(sw, "fw.bem"));
            File.WriteAllText(Path.Combine(firmware, "T-OUT.sw"), string.Format(sw, "../../../web.config"));

            Assert.Equal(bem, host.Send("Hotel/servlet/SWUpdate?cmd=download&software_id=T-FW&device_id=TV&offset=0").Item2);
            Assert.Equal(bem.Skip(1200), host.Send("Hotel/servlet/SWUpdate?cmd=download&software_id=T-FW&device_id=TV&offset=1200").Item2);
            Assert.Equal(404, host.Send("Hotel/servlet/SWUpdate?cmd=download&software_id=T-NONE&device_id=TV&offset=0").Item1);
            Assert.Equal(404, host.Send("Hotel/servlet/SWUpdate?cmd=download&software_id=T-OUT&device_id=TV&offset=0").Item1);
        }
    }
}
