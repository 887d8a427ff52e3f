using System.Collections.Generic;
using HotelBackend.Tizen.BLL;
using HotelBackend.Tizen.Entity;
using Xunit;

namespace HotelBackend.Tests.Tizen
{
    /// <summary>
    /// The power-on channel the XML names by its number is saved as program number &lt;&lt; 16 | PTC, with the minor number after a comma.
    /// </summary>
    public class SavePowerOnChannelTests
    {
        [Theory]
        [InlineData("7", "65601557,0")]
        [InlineData("12", "65667094,1")]
        [InlineData("5", "")]
        public void Dvb_TheChannelWithThatMajorOrDisplayNumber_GivesItsProgramAndPtc(string value, string expected)
        {
            ChannelMap map = new ChannelMap { dvb = new ChannelMap.DVB { dvbAir = new ChannelMap.DVB.DVBAir { DvbAirDigital = new ChannelMap.DVB.DVBAir.DVBDigital {
                DigitalChannel = new List<TizenDVBDigital>
                {
                    new TizenDVBDigital { PTC = 21, ProgramNumber = 1001, MajorNumber = 7, DisplayNumber = 7, MinorNumber = 0 },
                    new TizenDVBDigital { PTC = 22, ProgramNumber = 1002, MajorNumber = 8, DisplayNumber = 12, MinorNumber = 1 },
                } } } } };

            Assert.Equal(expected, new DVBDtv().SavePowerOnChannel(map, value));
        }

        [Fact]
        public void DvbIptv_AServiceIdAbove32767_LoadsBackAsItsChannel()
        {
            ChannelMap map = new ChannelMap { dvb = new ChannelMap.DVB { dvbIPTV = new ChannelMap.DVB.DVBIPTV { DvbIPTVDigital = new ChannelMap.DVB.DVBIPTV.DVBIPTVDigital {
                DigitalChannel = new List<TizenDVBIPTV> { new TizenDVBIPTV { PTC = 3, ProgramNumber = 40000, DisplayNumber1 = 101, MinorNumber = 0 } } } } } };

            string saved = new DVBIptv().SavePowerOnChannel(map, "101");

            Assert.Equal("101", new DVBIptv().LoadPowerOnChannel(map, int.Parse(saved.Split(',')[0])));
        }

        [Theory]
        [InlineData("30-3", "196638,3")]
        [InlineData("30-2", "0,0")]
        public void Atsc_TheChannelWithThatMajorDashMinor_GivesItsProgramAndPtc(string value, string expected)
        {
            ChannelMap map = new ChannelMap { atsc = new ChannelMap.ATSC { AtscAir = new ChannelMap.ATSC.Air { AtscAirDigital = new ChannelMap.ATSC.Air.Digital {
                DigitalChannel = new List<TizenATSCDigital>
                {
                    new TizenATSCDigital { PTC = 30, ProgramNumber = 1, DisplayNumber1 = 30, DisplayNumber2 = 1, MinorNumber = 1 },
                    new TizenATSCDigital { PTC = 30, ProgramNumber = 3, DisplayNumber1 = 30, DisplayNumber2 = 3, MinorNumber = 3 },
                } } } } };

            Assert.Equal(expected, new ATSCDtv().SavePowerOnChannel(map, value));
        }
    }
}
