/*
 * Reads the program data held in XDoc into genres, program-guide entries and TizenATSCDigital
 * channel entries, then writes EPG.xml and saves the channels. ParseGenre and ParseProgramGuide
 * copy attributes as text without converting them. ParseChannel maps numbering, PTC and modulation
 * attributes onto each distinct channel id. SaveEPGXML groups programs under channels by numeric
 * channel id and passes the configuration to EPGWriteToXML. SaveChannels stores the channel map
 * through the CDTV saver from ChannelFactory, using the shared DataObject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using HotelBackend.Tizen.Entity;


namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Channel entries here are TizenATSCDigital objects. SaveEPGXML and the duplicate check in
    /// ParseChannel both cast list items back to that type.
    /// </summary>
    public class EPGRovi: EPGAbstract
    {
        public EPGRovi(string region, string input, string output)
            : base(region, input, output)
        { }

        /// <summary>
        /// Creates one EPGGenre per type element under program_data/type_map, with empty strings
        /// for a missing genre_id or name. Exceptions from XDoc are not caught here.
        /// </summary>
        public override List<EPGGenre> ParseGenre()
        {
            List<EPGGenre> genreEntityCollection = new List<EPGGenre>();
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
            return genreEntityCollection;
        }


        /// <summary>
        /// Every program element under each program_data channel becomes one entry, with no special
        /// case for any genre_id. Missing attributes become empty strings.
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
                            programEntity.ChannelId = channel.Attribute("id") != null ? channel.Attribute("id").Value : string.Empty;
                            programEntity.GenreId = program.Attribute("genre_id") != null ? program.Attribute("genre_id").Value : string.Empty;
                            // Start and duration are copied exactly as written, with no unit
                            // conversion, so "1700000000" and "30" are stored unchanged.
                            programEntity.StartTime = program.Attribute("start") != null ? program.Attribute("start").Value : string.Empty;
                            programEntity.Duration = program.Attribute("duration") != null ? program.Attribute("duration").Value : string.Empty;
                            if (program.Attribute("synopsis") == null)
                                programEntity.Synopsis = string.Empty;
                            else
                                programEntity.Synopsis = program.Attribute("synopsis") != null ? program.Attribute("synopsis").Value : string.Empty ;
                            programEntity.Rating = program.Attribute("rating") != null ? program.Attribute("rating").Value : string.Empty;
                            programEntity.ShowTitle = program.Attribute("title") != null ? program.Attribute("title").Value : string.Empty;

                            programGuideCollection.Add(programEntity);
                        }
                    }
                }
            }
            return programGuideCollection;
        }

        /// <summary>
        /// Builds one TizenATSCDigital per distinct numeric channel id under roomtype, with
        /// RoomType set to RF. Later elements that repeat an id are skipped.
        /// </summary>
        public override List<TizenChannelMapEntity> ParseChannel()
        {
            List<TizenChannelMapEntity> channelMapCollection = new List<TizenChannelMapEntity>();

            IEnumerable<XElement> roomtypeCollection = XDoc.Descendants("roomtype").Descendants("channel");
            if (roomtypeCollection != null)
            {
                foreach (XElement channel in roomtypeCollection)
                {
                    // Elements without an id are skipped. A non-numeric id makes Convert.ToInt64
                    // throw, and that exception propagates out of the method.
                    if (channel != null && channel.Attribute("id") != null && !channelMapCollection.ConvertAll(b => (TizenATSCDigital)b).Any(d => d.ChannelId == Convert.ToInt64(channel.Attribute("id").Value)))
                    {
                        TizenATSCDigital tizenaAcsDigital = new TizenATSCDigital();
                        tizenaAcsDigital.RoomType = EPGROOMTYPE.RF.ToString();
                        tizenaAcsDigital.ChannelName = channel.Attribute("channel_name") != null ? channel.Attribute("channel_name").Value : string.Empty;
                        tizenaAcsDigital.ChannelId = channel.Attribute("id") != null ? Convert.ToInt64(channel.Attribute("id").Value) : 0;

                        // Display numbers come straight from qam_major and qam_minor, or 0 when
                        // missing. A value of -1 is kept as -1 here.
                        tizenaAcsDigital.DisplayNumber1 = channel.Attribute("qam_major") != null ? Convert.ToInt64(channel.Attribute("qam_major").Value) : 0;
                        tizenaAcsDigital.DisplayNumber2 = channel.Attribute("qam_minor") != null ? Convert.ToInt64(channel.Attribute("qam_minor").Value) : 0;

                        // Program number and PTC are read from their own programNo and ptcNo
                        // attributes, or 0 when absent.
                        tizenaAcsDigital.ProgramNumber = channel.Attribute("programNo") != null ? Convert.ToInt64(channel.Attribute("programNo").Value) : 0;
                        tizenaAcsDigital.PTC = channel.Attribute("ptcNo") != null ? Convert.ToInt64(channel.Attribute("ptcNo").Value) : 0;

                        var modulationStr = channel.Attribute("modulation") != null ? channel.Attribute("modulation").Value : string.Empty;
                        // Both spellings "64QAM" and "QAM64" map to QAM64, and both "256QAM" and
                        // "QAM256" map to QAM256. The match is case-sensitive, so "qam64" falls
                        // through to the default.
                        switch (modulationStr)
                        {
                            case "8VSB":
                                tizenaAcsDigital.Modulation = (long)TizenModulation.MODULATION_TYPE_VSB8;
                                break;
                            case "64QAM":
                                tizenaAcsDigital.Modulation = (long)TizenModulation.MODULATION_TYPE_QAM64;
                                break;
                            case "QAM64":
                                tizenaAcsDigital.Modulation = (long)TizenModulation.MODULATION_TYPE_QAM64;
                                break;
                            case "256QAM":
                                tizenaAcsDigital.Modulation = (long)TizenModulation.MODULATION_TYPE_QAM256;
                                break;
                            case "QAM256":
                                tizenaAcsDigital.Modulation = (long)TizenModulation.MODULATION_TYPE_QAM256;
                                break;
                            // A missing or unrecognised modulation, including the empty string, is
                            // stored as VSB8.
                            default:
                                tizenaAcsDigital.Modulation = (long)TizenModulation.MODULATION_TYPE_VSB8; // default VSB 8 support
                                break;
                        }

                        channelMapCollection.Add(tizenaAcsDigital);
                    }
                }
            }

            return channelMapCollection;
        }

        /// <summary>
        /// Assembles the genre list document and one EPGData per channel, then writes them through
        /// EPGWriteToXML. The DataObject connection is closed first, any old EPG.xml is removed,
        /// and OutputPath is created if absent.
        /// </summary>
        public override void SaveEPGXML(List<EPGGenre> genreCollection, List<EPGProgrammGuide> programGuideCollection, List<TizenChannelMapEntity> channelMapCollection)
        {
            DataObject.CloseConnection();

            string fileName = OutputPath + TizenConstant.OsPath("\\EPG.xml");
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            if (!Directory.Exists(OutputPath))
            {
                Directory.CreateDirectory(OutputPath);
            }

            List<TizenATSCDigital> tizenaAcsDigitalEntityCollection = channelMapCollection.ConvertAll(b => (TizenATSCDigital)b);

            TizenEPGConfiguration tizenEpgConfiguraion = new TizenEPGConfiguration();
            GenreInfo genreInfo = new GenreInfo();
            genreInfo.GenreCount = genreCollection.Count();
            string genreListData = string.Empty;
            // The GenreList root holds GenreID and GenreName siblings in alternating order, one
            // pair per genre.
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
            // Each channel is written with AnteenaType Other and its ProgramNumber and PTC values,
            // whether or not it has programs.
            foreach (TizenATSCDigital channel in tizenaAcsDigitalEntityCollection)
            {
                EPGData tizenEpgData = new EPGData();
                tizenEpgData.ChannelID = channel.IPGChannelId;
                tizenEpgData.AnteenaType = (int)AnteenaType.Other;
                tizenEpgData.ProgramNo = channel.ProgramNumber.Value;
                tizenEpgData.PTC = channel.PTC.Value;

                // A program belongs to a channel when its ChannelId text converts to the channel's
                // numeric ChannelId. Matching programs are rewritten through WithGuideChannelId
                // with the channel's IPGChannelId. A channel with no matches leaves ProgramCount
                // and ProgramInfo unset.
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
        /// Gets the CDTV saver for the given channel and Region, and attaches this instance's
        /// DataObject before calling SaveChannel.
        /// </summary>
        public override void SaveChannels(List<TizenChannelMapEntity> channelMapCollection, IChannel channel)
        {
            ChannelFactory channelFactory = new ChannelFactory(channel, this.Region);
            ICDTV cdtv = channelFactory.GetCDTV();
            cdtv.SetDataObject(this.DataObject);

            cdtv.SaveChannel(channelMapCollection);
        }
    }
}
