using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace HotelBackend.Tests.Tizen
{
    /// <summary>
    /// The save job as the start runs it: an XML from the load job, edited -> clone folder -> loaded again.
    /// </summary>
    public class SaveTizenCloneTests : IDisposable
    {
        private readonly string dir = CloneFolder.NewTempFolder();

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Save_IntoANewFolderAndAgainIntoTheSame_GivesBackTheEditedClone()
        {
            string clone = Path.Combine(dir, "clone");
            string output = Path.Combine(dir, "out");
            Directory.CreateDirectory(clone);
            // 112 hotel mode, 113 power-on channel (program 1001 << 16 | PTC 21, channel 7), 295 power-on channel type DTV.
            CloneFolder.Write(clone, "T-KTM2DEUC", CloneFolder.FactoryCloneDat("T-KTM2DEUC-1020.5", "EU", "HT690U", "43", 112, 1, 113, (1001 << 16) | 21, 295, 1));
            XDocument xml = Load(clone);

            // Channel 7 becomes "News Nine" on 9 and the power-on channel follows it. The new folder gets the template's empty
            // database, so the channels go in as new ones (ChannelId/SRVId 0); ids from another database name no row there.
            Edit(Channel(xml, "News Seven"), "News Nine", "9");
            Item(xml, "113").Value = "9";
            Item(xml, "112").Value = "0";
            xml.Root.Element("ServerIPSetting").Value = "reach2.hotel.example";
            foreach (XElement id in xml.Descendants("ChannelId").Concat(xml.Descendants("SRVId")))
                id.Value = "0";
            xml = SaveAndLoad(xml, output);

            Assert.Equal(new[] { "112=0", "113=9", "295=1" }, xml.Descendants("Item").Select(i => (string)i.Element("ID") + "=" + (string)i.Element("Value")).ToArray());
            Assert.Equal(new[] { "News Nine", "Lobby IPTV" }, xml.Root.Element("ChannelMap").Descendants("Name").Select(n => (string)n).ToArray());
            Assert.Equal("9", (string)Channel(xml, "News Nine").Element("DisplayNumber"));
            Assert.Equal("reach2.hotel.example", (string)xml.Root.Element("ServerIPSetting"));
            Assert.Equal("http://hms.hotel.example/hms", (string)xml.Root.Element("ServerHMSSetting"));
            Assert.Equal("\"drm.hotel.example\"", (string)xml.Root.Element("DRM").Element("IP"));

            // The folder now holds a clone: the update path changes the rows the XML names by their ids, the hidden flag and an
            // IPTV channel's DRM state too.
            Edit(Channel(xml, "News Nine"), "News Ten", "10");
            Channel(xml, "News Ten").Element("Hidden").Value = "1";
            Channel(xml, "Lobby IPTV").Element("DRM").Value = "0";
            xml = SaveAndLoad(xml, output);

            Assert.Equal(new[] { "News Ten", "Lobby IPTV" }, xml.Root.Element("ChannelMap").Descendants("Name").Select(n => (string)n).ToArray());
            Assert.Equal("10", (string)Channel(xml, "News Ten").Element("DisplayNumber"));
            Assert.Equal("1", (string)Channel(xml, "News Ten").Element("Hidden"));
            Assert.Equal("0", (string)Channel(xml, "Lobby IPTV").Element("DRM"));
            Assert.Equal("0", (string)Item(xml, "112"));
        }

        [Fact]
        public void AModelShorterThanTenCharacters_PrintsItsErrorCode()
        {
            string input = Path.Combine(dir, "clone.xml");
            string output = Path.Combine(dir, "out");
            new XDocument(new XElement("Configuration", new XElement("Information",
                new XElement("Year", "2018"), new XElement("Region", "EU"), new XElement("Model", "HG43ET"),
                new XElement("SWName", "T-KTM2DEUC"), new XElement("LocalSet", "EU")))).Save(input);
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            int result;

            Console.SetOut(printed);
            try
            {
                result = HotelBackend.Tizen.Program.Main(new[] { "save", input, output });
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Equal(-1, result);
            Assert.Contains("106", printed.ToString().Split('\n').Select(line => line.Trim()));
            Assert.False(Directory.Exists(output));
        }

        private XDocument Load(string clone)
        {
            string xml = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xml");
            Assert.Equal(0, HotelBackend.Tizen.Program.Main(new[] { "load", clone, xml }));
            return XDocument.Load(xml);
        }

        private XDocument SaveAndLoad(XDocument xml, string output)
        {
            string input = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xml");
            xml.Save(input);
            Assert.Equal(0, HotelBackend.Tizen.Program.Main(new[] { "save", input, output }));
            return Load(output);
        }

        private static XElement Channel(XDocument xml, string name)
        {
            return xml.Descendants("Channel").Single(c => (string)c.Element("Name") == name);
        }

        private static XElement Item(XDocument xml, string id)
        {
            return xml.Descendants("Item").Single(i => (string)i.Element("ID") == id).Element("Value");
        }

        private static void Edit(XElement channel, string name, string number)
        {
            channel.Element("Name").Value = name;
            channel.Element("DisplayNumber").Value = number;
            channel.Element("MajorNumber").Value = number;
        }
    }
}
