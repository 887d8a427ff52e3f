using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace HotelBackend.Tests.Tizen
{
    /// <summary>
    /// The properties job as the start runs it: a model -> its properties XML.
    /// </summary>
    public class PropertiesTests : IDisposable
    {
        private readonly string dir = CloneFolder.NewTempFolder();

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // DVB models take the region's frequency tables, a model whose power-on channel types offer SDTV also the satellites
        // and symbol rates; the ATSC classes give no frequency lists.
        [Theory]
        [InlineData("EU", "HG43ET690UZXEN", "T-KTM2DEUC", "DVB", "474", 0)]
        [InlineData("EU", "HG49ET690DZXEN", "T-KTM2DEUC", "DVB", "474", 3)]
        [InlineData("US", "HG43NT690UFXZA", "T-KTM2AKUC", "ATSC", null, 0)]
        public void Properties_WritesTheModelsTypeInputsAndFrequencies(string region, string model, string swName, string type, string dtv21, int satellites)
        {
            string output = Path.Combine(dir, "out", "properties.xml");

            int result = HotelBackend.Tizen.Program.Main(new[] { "properties", region, model, swName, output });

            Assert.Equal(0, result);
            XElement xml = XDocument.Load(output).Root;
            Assert.Equal(type, (string)xml.Element("Type"));
            Assert.Equal(new[] { "HDMI1", "HDMI2", "AV" }, xml.Element("ExternalInputs").Elements("Input").Select(i => (string)i).ToArray());
            Assert.Equal(dtv21, (string)xml.Descendants("DTVFrequencies").Elements("Freq").SingleOrDefault(f => (string)f.Attribute("PTC") == "21"));
            Assert.Equal(dtv21 == null ? 0 : 94, xml.Descendants("CDTVFrequencies").Elements("Freq").Count());
            Assert.Equal(satellites, xml.Descendants("SatelliteInfo").Count());
            Assert.Equal(satellites == 0 ? "0" : "1", (string)xml.Element("Channel").Element("Satellite-Digital"));
        }

        [Fact]
        public void AnUnknownModel_EndsWithMinusOne()
        {
            Assert.Equal(-1, HotelBackend.Tizen.Program.Main(new[] { "properties", "EU", "HG00XX000XZXEN", "T-KTM2DEUC", Path.Combine(dir, "properties.xml") }));
        }
    }
}
