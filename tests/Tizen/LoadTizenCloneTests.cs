using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace HotelBackend.Tests.Tizen
{
    /// <summary>
    /// The load job as the start runs it: a clone folder made here -> XML.
    /// </summary>
    public class LoadTizenCloneTests : IDisposable
    {
        private readonly string dir = CloneFolder.NewTempFolder();

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Theory]
        [InlineData("T-KTM2DEUC-1020.5", "EU", "HG43ET690UZXEN", "7")]
        [InlineData("T-KTM2AKUC-1010.0", "US", "HG43NT690UFXZA", "7-0")]
        public void Load_WritesModelHospitalityChannelsDrmAndServerSettings(string version, string region, string model, string powerOnChannel)
        {
            string clone = Path.Combine(dir, "clone");
            string output = Path.Combine(dir, "clone.xml");
            Directory.CreateDirectory(clone);
            // 112 hotel mode, 113 power-on channel (program 1001 << 16 | PTC 21), 295 power-on channel type DTV, 642 password,
            // 999 an id the model's configuration does not hold.
            CloneFolder.Write(clone, version.Substring(0, 10), CloneFolder.FactoryCloneDat(version, region, "HT690U", "43",
                112, 1, 113, (1001 << 16) | 21, 295, 1, 642, 1234, 999, 7));

            int result = HotelBackend.Tizen.Program.Main(new[] { "load", clone, output });

            Assert.Equal(0, result);
            XElement xml = XDocument.Load(output).Root;
            Assert.Equal(model, (string)xml.Element("Information").Element("Model"));
            Assert.Equal(version.Substring(0, 10), (string)xml.Element("Information").Element("SWName"));
            var items = xml.Element("Hospitality").Element("ItemList").Elements("Item").ToDictionary(i => (string)i.Element("ID"), i => (string)i.Element("Value"));
            Assert.Equal(new[] { "112", "113", "295", "642" }, items.Keys.ToArray());
            Assert.Equal(new[] { "1", powerOnChannel, "1", "1234" }, items.Values.ToArray());
            Assert.Equal(new[] { "News Seven", "Lobby IPTV" }, xml.Element("ChannelMap").Descendants("Name").Select(n => (string)n).ToArray());
            Assert.Equal("101", (string)xml.Element("ChannelMap").Descendants("IPChannel").Descendants("DisplayNumber1").Single());
            Assert.Equal("\"VERIMATRIX\"", (string)xml.Element("DRM").Element("Scheme"));
            Assert.Equal("\"HotelCo\"", (string)xml.Element("DRM").Element("CompanyName"));
            Assert.Equal("\"drm.hotel.example\"", (string)xml.Element("DRM").Element("IP"));
            Assert.Equal("reach.hotel.example", (string)xml.Element("ServerIPSetting"));
            Assert.Equal("http://hms.hotel.example/hms", (string)xml.Element("ServerHMSSetting"));
        }
    }
}
