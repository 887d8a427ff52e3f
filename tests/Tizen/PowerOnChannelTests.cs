using System.Collections.Generic;
using HotelBackend.Tizen.BLL;
using HotelBackend.Tizen.Entity;
using Xunit;

namespace HotelBackend.Tests.Tizen
{
    /// <summary>
    /// The power-on channel value of FactoryClone.dat (program number &lt;&lt; 16 | PTC) is looked up in the loaded channels.
    /// </summary>
    public class PowerOnChannelTests
    {
        [Theory]
        [InlineData((1002 << 16) | 21, "8")]
        [InlineData((1001 << 16) | 21, "7")]
        [InlineData((1001 << 16) | 22, "")]
        public void Dvb_TheChannelWithThatProgramAndPtc_GivesItsNumber(int value, string expected)
        {
            ChannelMap map = new ChannelMap { dvb = new ChannelMap.DVB { dvbAir = new ChannelMap.DVB.DVBAir { DvbAirDigital = new ChannelMap.DVB.DVBAir.DVBDigital {
                DigitalChannel = new List<TizenDVBDigital>
                {
                    new TizenDVBDigital { PTC = 21, ProgramNumber = 1001, MajorNumber = 7 },
                    new TizenDVBDigital { PTC = 21, ProgramNumber = 1002, MajorNumber = 8 },
                } } } } };

            Assert.Equal(expected, new DVBDtv().LoadPowerOnChannel(map, value));
        }

        [Theory]
        [InlineData((3 << 16) | 30, "30-3")]
        [InlineData((1 << 16) | 30, "30-1")]
        [InlineData((1 << 16) | 31, "")]
        public void Atsc_TheChannelWithThatProgramAndPtc_GivesMajorDashMinor(int value, string expected)
        {
            ChannelMap map = new ChannelMap { atsc = new ChannelMap.ATSC { AtscAir = new ChannelMap.ATSC.Air { AtscAirDigital = new ChannelMap.ATSC.Air.Digital {
                DigitalChannel = new List<TizenATSCDigital>
                {
                    new TizenATSCDigital { PTC = 30, ProgramNumber = 1, DisplayNumber1 = 30, DisplayNumber2 = 1 },
                    new TizenATSCDigital { PTC = 30, ProgramNumber = 3, DisplayNumber1 = 30, DisplayNumber2 = 3 },
                } } } } };

            Assert.Equal(expected, new ATSCDtv().LoadPowerOnChannel(map, value));
        }
    }
}
