using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace HotelBackend.Tests.Tizen
{
    /// <summary>
    /// The EPG job as the start runs it: an EPG XML made here saved into a clone folder made here (the folder that holds
    /// tvs-chms.zip) -> &lt;out&gt;/EPG/EPG.xml and the EPG's channels in the zipped hotel database.
    /// </summary>
    public class EpgTests : IDisposable
    {
        private readonly string dir = CloneFolder.NewTempFolder();

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Lansatra_WritesEpgXmlAndCableDigitalChannelsIntoTheZippedDatabase()
        {
            string output = Clone();

            int result = Epg("LANSATRA", output);

            Assert.Equal(0, result);
            XElement[] channels = XDocument.Load(Path.Combine(output, "EPG", "EPG.xml")).Root.Element("Data").Elements("Channel").ToArray();
            Assert.Equal(new[] { "14", "15" }, channels.Select(c => (string)c.Element("PTC")).ToArray());
            Assert.Equal(new[] { "Early News", "City Report" }, channels[0].Elements("ProgramInfo").Select(p => (string)p.Element("ProgramTitle")).ToArray());
            Assert.Equal(new[] { "Football Live" }, channels[1].Elements("ProgramInfo").Select(p => (string)p.Element("ProgramTitle")).ToArray());
            // The clone's DTV and IPTV channels stay; the EPG's channels are cable digital (4) with the cable plan's frequency
            // and the ids EPG.xml names.
            Assert.Equal(new[] { "2,21,474000,7,News Seven", "10,0,,101,Lobby IPTV", "4,14,123000,12,News One", "4,15,129000,14,Sport Two" }, Rows(output));
            Assert.Equal(new[] { "3", "4" }, channels.Select(c => (string)c.Element("ChannelID")).ToArray());
            Assert.False(Directory.Exists(Path.Combine(output, "tvs-chms")));
        }

        // LYNKCLOUD is read as ROVI (programNo, ptcNo); an unknown provider as a DVB IP channel list (qam_major as PTC);
        // no ServiceProvider as LANSATRA (channel_number, frequency).
        [Theory]
        [InlineData("ROVI", "40,41", 4)]
        [InlineData("LYNKCLOUD", "40,41", 4)]
        [InlineData("HotelVision", "12,14", 10)]
        [InlineData(null, "14,15", 4)]
        public void TheServiceProvider_ChoosesTheParserAndChannelType(string provider, string ptcs, int chType)
        {
            string output = Clone();

            Assert.Equal(0, Epg(provider, output));

            XElement epg = XDocument.Load(Path.Combine(output, "EPG", "EPG.xml")).Root;
            Assert.Equal(ptcs, string.Join(",", epg.Descendants("PTC").Select(p => (string)p)));
            Assert.Equal(2, Rows(output).Count(r => r.StartsWith(chType + ",")));
        }

        [Fact]
        public void AMissingEpgFile_PrintsItsErrorCode()
        {
            string output = Clone();
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            int result;

            Console.SetOut(printed);
            try
            {
                result = HotelBackend.Tizen.Program.Main(new[] { "epg", "2018", "HG43NT690UFXZA", Path.Combine(dir, "missing.xml"), output, "0" });
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Equal(-1, result);
            Assert.Contains("120", printed.ToString().Split('\n').Select(line => line.Trim()));
            Assert.False(File.Exists(Path.Combine(output, "EPG", "EPG.xml")));
        }

        // A clone of the ATSC model; the EPG job's output folder is the one that holds tvs-chms.zip.
        private string Clone()
        {
            CloneFolder.Write(dir, "T-KTM2AKUC", CloneFolder.FactoryCloneDat("T-KTM2AKUC-1010.0", "US", "HT690U", "43"));
            return Path.Combine(dir, "T-KTM2AKUC", "Clone", "tvs-chms");
        }

        // Two channels with two and one programmes; the room type channels carry every provider's attributes.
        private int Epg(string provider, string output)
        {
            string input = Path.Combine(dir, "epg.xml");
            File.WriteAllText(input,
                "<epg>" + (provider == null ? "" : "<ServiceProvider name=\"" + provider + "\" />") +
                "<program_data><type_map><type genre_id=\"1\" name=\"News\" /><type genre_id=\"2\" name=\"Sports\" /></type_map>" +
                "<channel id=\"501\"><program genre_id=\"1\" start=\"1700000000000\" duration=\"30\" synopsis=\"Headlines\" rating=\"G\" title=\"Early News\" />" +
                "<program genre_id=\"1\" start=\"1700001800000\" duration=\"60\" title=\"City Report\" /></channel>" +
                "<channel id=\"502\"><program genre_id=\"2\" start=\"1700000000000\" duration=\"90\" title=\"Football Live\" /></channel></program_data>" +
                "<roomtype><channel id=\"501\" channel_name=\"News One\" qam_major=\"12\" qam_minor=\"0\" channel_number=\"12\" frequency=\"123\" programNo=\"4\" ptcNo=\"40\" modulation=\"256QAM\" />" +
                "<channel id=\"502\" channel_name=\"Sport Two\" qam_major=\"14\" qam_minor=\"3\" channel_number=\"14\" frequency=\"129\" programNo=\"5\" ptcNo=\"41\" modulation=\"64QAM\" /></roomtype></epg>");
            return HotelBackend.Tizen.Program.Main(new[] { "epg", "2018", "HG43NT690UFXZA", input, output, "0" });
        }

        // chType,chNum,freq,major,name of each service in the hotel database of the output's tvs-chms.zip.
        private List<string> Rows(string output)
        {
            string unzipped = Path.Combine(dir, "unzipped");
            ZipFile.ExtractToDirectory(Path.Combine(output, "tvs-chms.zip"), unzipped);
            List<string> rows = new List<string>();
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + Path.Combine(unzipped, "hotel")))
            using (SQLiteCommand command = new SQLiteCommand("select c.chType, c.chNum, c.freq, s.major, s.srvName from CHNL c join SRV s on s.chId = c.chId order by c.chId", connection))
            {
                connection.Open();
                using (SQLiteDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        rows.Add(string.Join(",", reader[0], reader[1], reader[2], reader[3], new string(((string)reader[4]).Select(c => (char)(c >> 8)).ToArray())));
            }
            return rows;
        }
    }
}
