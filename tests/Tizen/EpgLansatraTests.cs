using System;
using System.IO;
using System.Linq;
using HotelBackend.Tizen.BLL;
using HotelBackend.Tizen.Entity;
using Xunit;

namespace HotelBackend.Tests.Tizen
{
    /// <summary>
    /// How EPGLansatra maps a Lansatra EPG: room type channels to cable digital channels, programmes to the TV's units.
    /// </summary>
    public class EpgLansatraTests : IDisposable
    {
        private readonly string dir = CloneFolder.NewTempFolder();

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Channels_TakeTheirNumbersModulationAndPtc_ProgrammesSecondsAndPlaceholders()
        {
            EPGLansatra epg = Parser(
                "<roomtype><channel id=\"501\" channel_name=\"News One\" qam_major=\"9\" qam_minor=\"0\" channel_number=\"12\" frequency=\"123\" modulation=\"256QAM\" />" +
                "<channel id=\"502\" channel_name=\"Sport Two\" qam_major=\"9\" qam_minor=\"3\" channel_number=\"14\" frequency=\"129\" modulation=\"64QAM\" />" +
                "<channel id=\"502\" channel_name=\"Again\" /></roomtype>" +
                "<program_data><channel id=\"501\"><program genre_id=\"1\" start=\"1700000000000\" duration=\"30\" title=\"Early News\" />" +
                "<program genre_id=\"-1\" start=\"1700001800000\" duration=\"60\" title=\"Unknown\" /></channel>" +
                "<channel id=\"502\"><program genre_id=\"-1\" start=\"1\" duration=\"1\" title=\"Nothing\" /></channel></program_data>");

            TizenATSCDigital[] channels = epg.ParseChannel().Cast<TizenATSCDigital>().ToArray();
            EPGProgrammGuide[] programmes = epg.ParseProgramGuide().ToArray();

            // Without a minor number the channel number is the display number and the program number 0; with one, the minor
            // number is the program number.
            Assert.Equal(new[] { "501,News One,12,0,0,14,3", "502,Sport Two,14,0,3,15,1" },
                channels.Select(c => string.Join(",", c.ChannelId, c.ChannelName, c.DisplayNumber1, c.DisplayNumber2, c.ProgramNumber, c.PTC, c.Modulation)).ToArray());
            // Start in seconds, duration in seconds; an unknown genre is dropped, or stands as an empty programme when it is
            // the channel's only one.
            Assert.Equal(new[] { "501,1,1700000000,1800,Early News", "502,0,0,0," },
                programmes.Select(p => string.Join(",", p.ChannelId, p.GenreId, p.StartTime, p.Duration, p.ShowTitle)).ToArray());
        }

        // The US cable plan (EIA-542): 2-4 from 57 MHz, 5-6 from 79, 7-13 from 177, 14-22 from 123, 23-94 from 219,
        // 95-99 from 93, 100-135 from 651; a frequency off the plan gives 255.
        [Theory]
        [InlineData("75", 1)]
        [InlineData("177", 7)]
        [InlineData("123", 14)]
        [InlineData("93", 95)]
        [InlineData("861", 135)]
        [InlineData("100", 255)]
        public void TheFrequency_GivesTheCablePtc(string frequency, long ptc)
        {
            EPGLansatra epg = Parser("<roomtype><channel id=\"1\" channel_number=\"1\" frequency=\"" + frequency + "\" /></roomtype>");

            Assert.Equal(ptc, ((TizenATSCDigital)epg.ParseChannel().Single()).PTC);
        }

        private EPGLansatra Parser(string body)
        {
            string input = Path.Combine(dir, "epg.xml");
            File.WriteAllText(input, "<epg>" + body + "</epg>");
            return new EPGLansatra("US", input, dir);
        }
    }
}
