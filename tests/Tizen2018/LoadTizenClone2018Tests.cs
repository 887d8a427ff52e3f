using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HotelBackend.Tests.Tizen;
using HotelBackend.Tizen.Entity;
using HotelBackend.Tizen2018.BLL;
using Xunit;

namespace HotelBackend.Tests.Tizen2018
{
    /// <summary>
    /// The 2018 load job as the start runs it (a clone folder made here -> XML), and where 005's rules differ from 003's.
    /// </summary>
    public class LoadTizenClone2018Tests : IDisposable
    {
        private readonly string dir = CloneFolder.NewTempFolder();

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // A 2018 DVB clone: power-on channel program 1001 on PTC 21 (DTV), password 1234.
        private string Clone()
        {
            string clone = Path.Combine(dir, "clone");
            Directory.CreateDirectory(clone);
            CloneFolder.Write(clone, "T-KTM2DEUC", CloneFolder.FactoryCloneDat("T-KTM2DEUC-1020.5", "EU", "HT690U", "43",
                113, (1001 << 16) | 21, 295, 1, 642, 1234));
            return clone;
        }

        [Fact]
        public void Load2018_WritesModelHospitalityChannelsAndServerSettings()
        {
            string output = Path.Combine(dir, "clone.xml");

            int result = HotelBackend.Tizen.Program.Main(new[] { "load2018", Clone(), output });

            Assert.Equal(0, result);
            XElement xml = XDocument.Load(output).Root;
            Assert.Equal(new[] { "2018", "HG43ET690UZXEN", "T-KTM2DEUC" },
                new[] { "Year", "Model", "SWName" }.Select(name => (string)xml.Element("Information").Element(name)).ToArray());
            Assert.Equal(new[] { "113=7", "295=1", "642=1234" },
                xml.Element("Hospitality").Element("ItemList").Elements("Item").Select(i => (string)i.Element("ID") + "=" + (string)i.Element("Value")).ToArray());
            Assert.Equal(new[] { "News Seven", "Lobby IPTV" }, xml.Element("ChannelMap").Descendants("Name").Select(n => (string)n).ToArray());
            Assert.Equal("reach.hotel.example", (string)xml.Element("ServerIPSetting"));
            Assert.Equal("http://hms.hotel.example/hms", (string)xml.Element("ServerHMSSetting"));
        }

        // 005 prints the parser's number, or the TIZ name of the step that failed.
        [Theory]
        [InlineData("FactoryClone.dat", "158")]
        [InlineData("checksum", "159")]
        [InlineData("tvs-chms.zip", "TIZ104")]
        public void ABrokenClone_EndsWithMinusOneAndItsCode(string fault, string code)
        {
            string clone = Clone();
            string dat = Path.Combine(clone, "FactoryClone.dat");
            if (fault == "FactoryClone.dat")
                File.Delete(dat);
            else if (fault == "checksum")
            {
                byte[] bytes = File.ReadAllBytes(dat);
                bytes[bytes.Length - 1]++;
                File.WriteAllBytes(dat, bytes);
            }
            else
                File.Delete(Path.Combine(clone, "T-KTM2DEUC", "Clone", "tvs-chms", "tvs-chms.zip"));
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            int result;

            Console.SetOut(printed);
            try
            {
                result = HotelBackend.Tizen.Program.Main(new[] { "load2018", clone, Path.Combine(dir, "clone.xml") });
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Equal(-1, result);
            Assert.Contains(code, printed.ToString().Split('\n').Select(line => line.Trim()));
            Assert.False(File.Exists(Path.Combine(dir, "clone.xml")));
        }

        // 003 maps AFRICA_DTV to MEA and S_AFR with an HD series to ASIA.
        [Theory]
        [InlineData("AFRICA_DTV", "HT690U", "ASIA")]
        [InlineData("S_AFR", "HD690U", "MEA")]
        public void TheRegionOfTheDat_IsMappedBy2018Rules(string datRegion, string series, string region)
        {
            File.WriteAllBytes(Path.Combine(dir, "FactoryClone.dat"), CloneFolder.FactoryCloneDat("T-KTM2DEUC-1020.5", datRegion, series, "43"));

            TizenModelInformation model = new TizenFactoryCloneParser().UpdateModelInformation(dir);

            Assert.Equal(new[] { region, datRegion }, new[] { model.ModelRegion, model.ModelLocalSet });
        }
    }
}
