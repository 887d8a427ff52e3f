/*
 * Turns the parsed EPG XML held in XDoc into genre, program-guide and channel-map lists, then
 * writes them out as EPG.xml and saves the channel map. ParseGenre reads genres, ParseProgramGuide
 * reads programs per channel, and ParseChannel builds one TizenDVBIPTV per distinct channel id.
 * SaveEPGXML combines the three lists. It groups programs under each channel by matching the
 * program's ChannelId to the channel's numeric ChannelId, and passes the result to EPGWriteToXML.
 * SaveChannels hands the same channel list, together with the shared DataObject, to the IPTV saver
 * from ChannelFactory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using HotelBackend.Tizen.Entity;
using Newtonsoft.Json;

namespace HotelBackend.Tizen.BLL
{
   /// <summary>
   /// Every channel entry this class creates is a TizenDVBIPTV. Both SaveEPGXML and ParseChannel's
   /// duplicate check cast TizenChannelMapEntity lists back to that type, so entries of any other
   /// subtype would fail the cast.
   /// </summary>
   public class EPGOther : EPGAbstract
    { 
        public EPGOther(string region, string input, string output) : base(region, input, output)
        { }

        /// <summary>
        /// Builds one EPGGenre for each type element under program_data/type_map, using empty
        /// strings for a missing genre_id or name.
        /// </summary>
        public override List<EPGGenre> ParseGenre()
        {
            List<EPGGenre> genreEntityCollection = null;
            try
            {
                genreEntityCollection = new List<EPGGenre>();
                IEnumerable<XElement> genreCollection = XDoc.Descendants("program_data").Descendants("type_map").Descendants("type");
                if (genreCollection != null)
                {
                    foreach (XElement genre in genreCollection)
                    {
                        EPGGenre genrerEntity = new EPGGenre();
                        genrerEntity.Id = genre.Attribute("genre_id") != null ? genre.Attribute("genre_id").Value : string.Empty;
                        genrerEntity.Name = genre.Attribute("name") != null ? genre.Attribute("name").Value : string.Empty;
                        genreEntityCollection.Add(genrerEntity);
                    }
                }


            }
            catch(Exception)
            {

            }
            return genreEntityCollection;
        }



        /// <summary>
        /// Walks each program_data channel and its program elements, producing one EPGProgrammGuide
        /// per normal program. Programs marked with genre_id "-1" are handled separately.
        /// </summary>
        public override List<EPGProgrammGuide> ParseProgramGuide()
        {
            List<EPGProgrammGuide> programGuideCollection = new List<EPGProgrammGuide>();
            IEnumerable<XElement> channelCollection = XDoc.Descendants("program_data").Descendants("channel");
            if (channelCollection != null)
            {
                foreach (XElement channel in channelCollection)
                {
                    IEnumerable<XElement> programCollection = channel.Descendants("program");
                    if (programCollection != null)
                    {
                        foreach (XElement program in programCollection)
                        {
                            EPGProgrammGuide programEntity = new EPGProgrammGuide();
                            string genreType = program.Attribute("genre_id") != null ? program.Attribute("genre_id").Value : string.Empty;
                            // A program with genre_id "-1" is kept only when it is the channel's
                            // sole program. In that case it becomes a placeholder with start and
                            // duration "0" and empty texts. If the channel has other programs, the
                            // "-1" entry is dropped entirely.
                            if (genreType == "-1")
                            {
                                if (programCollection.Count() == 1)
                                {
                                    programEntity.ChannelId = channel.Attribute("id") != null ? channel.Attribute("id").Value : string.Empty;
                                    programEntity.StartTime = "0";
                                    programEntity.Duration = "0";
                                    programEntity.Synopsis = "";
                                    programEntity.Rating = "";
                                    programEntity.ShowTitle = "";
                                    programGuideCollection.Add(programEntity);
                                }
                            }
                            else
                            {
                                programEntity.ChannelId = channel.Attribute("id") != null ? channel.Attribute("id").Value : string.Empty;
                                programEntity.GenreId = program.Attribute("genre_id") != null ? program.Attribute("genre_id").Value : string.Empty;
                                // When start is missing, StartTime and Duration stay unset, even
                                // if a duration attribute exists.
                                if (program.Attribute("start") != null)
                                {
                                    // A 10-character start is stored unchanged with its duration
                                    // as given, e.g. start "1700000000" and duration "1800" are
                                    // kept as they are.
                                    if (program.Attribute("start").Value.Length == 10)
                                    {
                                        programEntity.StartTime = program.Attribute("start").Value;
                                        if (program.Attribute("duration") != null)
                                            programEntity.Duration = program.Attribute("duration").Value;
                                    }
                                    else
                                    {
                                        // Any other start length is divided by 1000 and the
                                        // duration is multiplied by 60. For example, start
                                        // 1700000000123 becomes "1700000000" and duration 30
                                        // becomes "1800". Convert throws a FormatException on
                                        // non-numeric text, and this method does not catch it.
                                        programEntity.StartTime = (Convert.ToInt64(program.Attribute("start").Value) / 1000).ToString();
                                        if (program.Attribute("duration") != null)
                                            programEntity.Duration = (Convert.ToInt32(program.Attribute("duration").Value) * 60).ToString();
                                    }
                                }

                                if (program.Attribute("synopsis") == null)
                                    programEntity.Synopsis = string.Empty;
                                else
                                    programEntity.Synopsis = program.Attribute("synopsis").Value;

                                // A missing rating leaves Rating unset, not empty, unlike Synopsis
                                // and ShowTitle.
                                if (program.Attribute("rating") != null)
                                    programEntity.Rating = program.Attribute("rating").Value;

                                programEntity.ShowTitle = program.Attribute("title") != null ? program.Attribute("title").Value : string.Empty;
                                programGuideCollection.Add(programEntity);
                            }
                        }
                    }
                }
            }
            return programGuideCollection;
        }

        /// <summary>
        /// Builds the channel map from channel elements under roomtype. Only the first occurrence
        /// of each id is kept, and elements without an id are skipped.
        /// </summary>
        public override List<TizenChannelMapEntity> ParseChannel()
        {
            List<TizenChannelMapEntity> channelMapCollection = new List<TizenChannelMapEntity>();

            IEnumerable<XElement> roomtypeCollection = XDoc.Descendants("roomtype").Descendants("channel");
            if (roomtypeCollection != null)
            {
                foreach (XElement channel in roomtypeCollection)
                {
                    // A channel id listed under several room types is added once, e.g. id 5
                    // appearing under two roomtype elements yields a single entry. The id must be
                    // numeric, or Convert.ToInt64 throws.
                    if (channel != null && channel.Attribute("id") != null && !channelMapCollection.ConvertAll(b => (TizenDVBIPTV)b).Any(d => d.ChannelId == Convert.ToInt64(channel.Attribute("id").Value)))
                    {
                        TizenDVBIPTV tizenDvbIptv = new TizenDVBIPTV();
                        tizenDvbIptv.ChannelName = channel.Attribute("channel_name") != null ? channel.Attribute("channel_name").Value : string.Empty;
                        tizenDvbIptv.ChannelId = channel.Attribute("id") != null ? Convert.ToInt64(channel.Attribute("id").Value) : 0;

                        // A missing qam_major gives 0, and a value of -1 is replaced by 1. Any
                        // other number is used as the first display number.
                        var progNo1 = channel.Attribute("qam_major") != null ? Convert.ToInt64(channel.Attribute("qam_major").Value) : 0;
                        if (progNo1 != -1)
                        {
                            tizenDvbIptv.DisplayNumber1 = progNo1;
                        }
                        else
                        {
                            tizenDvbIptv.DisplayNumber1 = 1;
                        }

                        // A missing qam_minor gives 0, and -1 is also mapped to 0.
                        var progNo2 = channel.Attribute("qam_minor") != null ? Convert.ToInt64(channel.Attribute("qam_minor").Value) : 0;
                        if (progNo2 != -1)
                        {
                            tizenDvbIptv.DisplayNumber2 = progNo2;
                        }
                        else
                        {
                            tizenDvbIptv.DisplayNumber2 = 0;
                        }
                        // Program number and PTC are copied from the minor and major display
                        // numbers. For example, qam_major 7 and qam_minor 3 give PTC 7 and
                        // ProgramNumber 3.
                        tizenDvbIptv.ProgramNumber = tizenDvbIptv.DisplayNumber2;
                        tizenDvbIptv.PTC = tizenDvbIptv.DisplayNumber1;
                        channelMapCollection.Add(tizenDvbIptv);
                    }
                }
            }

            return channelMapCollection;
        }

        /// <summary>
        /// Builds a TizenEPGConfiguration holding a genre list document and one EPGData per
        /// channel, then hands it to EPGWriteToXML.
        /// </summary>
        public override void SaveEPGXML(List<EPGGenre> genreCollection, List<EPGProgrammGuide> programGuideCollection, List<TizenChannelMapEntity> channelMapCollection)
        {
            // The DataObject connection is closed before any file work begins.
            DataObject.CloseConnection();

            // Any existing EPG.xml is deleted first, and OutputPath is created if it does not
            // exist yet.
            string fileName = OutputPath + TizenConstant.OsPath("\\EPG.xml");
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            if (!Directory.Exists(OutputPath))
            {
                Directory.CreateDirectory(OutputPath);
            }

            List<TizenDVBIPTV> tizenDvbIptvEntityCollection = channelMapCollection.ConvertAll(b => (TizenDVBIPTV)b);

            TizenEPGConfiguration tizenEpgConfiguraion = new TizenEPGConfiguration();
            GenreInfo genreInfo = new GenreInfo();
            genreInfo.GenreCount = genreCollection.Count();
            string genreListData = string.Empty;
            // Produces a flat GenreList element with alternating GenreID and GenreName children,
            // one pair per genre in list order. GenreCount is set to the number of genres.
            XmlDocument srcDoc = new XmlDocument();
            XmlNode rootNode = srcDoc.CreateElement("GenreList");

            srcDoc.AppendChild(rootNode);

            foreach (EPGGenre genre in genreCollection)
            {
                XmlNode innerNode = srcDoc.CreateElement("GenreID");
                innerNode.InnerText = genre.Id;
                rootNode.AppendChild(innerNode);

                innerNode = srcDoc.CreateElement("GenreName");
                innerNode.InnerText = genre.Name;
                rootNode.AppendChild(innerNode);
            }

            genreInfo.GenreList = srcDoc;

            List<EPGData> epgDataCollection = new List<EPGData>();
            // Every channel gets an EPGData entry, even with no matching programs. In that case
            // ProgramCount and ProgramInfo are left unset.
            foreach (TizenDVBIPTV channel in tizenDvbIptvEntityCollection)
            {
                EPGData tizenEpgData = new EPGData();
                tizenEpgData.ChannelID = channel.IPGChannelId;
                tizenEpgData.AnteenaType = (int)AnteenaType.Other;
                tizenEpgData.ProgramNo = channel.ProgramNumber.Value;
                tizenEpgData.PTC = channel.PTC.Value;

                // Programs are matched by converting their ChannelId text to a number. Each match
                // is passed through WithGuideChannelId with the channel's IPGChannelId before
                // being attached.
                if (programGuideCollection.Any(d => Convert.ToInt64(d.ChannelId) == channel.ChannelId))
                {
                    tizenEpgData.ProgramCount = programGuideCollection.Where(d => Convert.ToInt64(d.ChannelId) == channel.ChannelId).Count();
                    List<EPGProgrammGuide> programGuideCo = programGuideCollection.Where(d => Convert.ToInt64(d.ChannelId) == channel.ChannelId).ToList();
                    programGuideCo = programGuideCo.Select(c => WithGuideChannelId(c, channel.IPGChannelId)).ToList();
                    tizenEpgData.ProgramInfo = programGuideCo;
                }
                epgDataCollection.Add(tizenEpgData);
            }
            tizenEpgConfiguraion.genreInfo = genreInfo;
            tizenEpgConfiguraion.epgData = epgDataCollection;

            EPGWriteToXML(tizenEpgConfiguraion);
        }


        /// <summary>
        /// Uses ChannelFactory with the given channel and Region to get the IPTV saver. It gives
        /// the saver this instance's DataObject before calling SaveChannel, so the object is set up
        /// before anything is saved.
        /// </summary>
        public override void SaveChannels(List<TizenChannelMapEntity> channelMapCollection, IChannel channel)
        {
            ChannelFactory channelFactory = new ChannelFactory(channel, this.Region);
            IIPTV iptv = channelFactory.GetIPTV();
            iptv.SetDataObject(this.DataObject);

            iptv.SaveChannel(channelMapCollection);
        }
    }
}
