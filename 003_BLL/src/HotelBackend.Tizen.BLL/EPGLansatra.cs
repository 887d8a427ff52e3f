/*
 * Reads the EPG XML held in the base class's XDoc into genre, program and channel lists, and then
 * persists them. ParseGenre, ParseProgramGuide and ParseChannel each walk their own part of the
 * document: the program_data type map, the program_data channels with their programs, and the
 * roomtype channels. SaveEPGXML joins the three lists by turning each parsed channel into an
 * EPGData entry that carries the programs whose ChannelId matches it, and hands the result to
 * EPGWriteToXML. SaveChannels sends the channel list to an ICDTV that ChannelFactory picks for the
 * region. SaveEPGXML casts every channel entry to TizenATSCDigital, so its channel list must hold
 * only that type, which ParseChannel produces.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class EPGLansatra : EPGAbstract
    {

        public EPGLansatra(string region, string input, string output)
            : base(region, input, output) { }

        public override List<EPGGenre> ParseGenre()
        {
            List<EPGGenre> genreCollection = null;
            // Any exception raised while reading genres is swallowed, and the caller gets whatever
            // genres were added before the failure, possibly an empty list.
            try
            {
                genreCollection = new List<EPGGenre>();

                IEnumerable<XElement> genreCol = XDoc.Descendants("program_data").Descendants("type_map").Descendants("type");
                if (genreCol != null)
                {
                    foreach (XElement type in genreCol)
                    {
                        EPGGenre genre = new EPGGenre();
                        // A missing genre_id or name attribute becomes an empty string, so a type
                        // element is never skipped.
                        genre.Id = (type.Attribute("genre_id") != null) ? type.Attribute("genre_id").Value : string.Empty;
                        genre.Name = (type.Attribute("name") != null) ? type.Attribute("name").Value : string.Empty;
                        genreCollection.Add(genre);
                    }
                }
            }
            catch(Exception)
            {
            }
            return genreCollection;

        }

        public override List<EPGProgrammGuide> ParseProgramGuide()
        {
            List<EPGProgrammGuide> programGuideCollection = new List<EPGProgrammGuide>();
            IEnumerable<XElement> channelCol = XDoc.Descendants("program_data").Descendants("channel");
            if (channelCol != null)
            {
                foreach (XElement channel in channelCol)
                {
                    IEnumerable<XElement> programCol = channel.Descendants("program");
                    if (programCol != null)
                    {
                        foreach (XElement program in programCol)
                        {
                            EPGProgrammGuide programGuide = new EPGProgrammGuide();

                            string genreId = (program.Attribute("genre_id") != null) ? program.Attribute("genre_id").Value : string.Empty;
                            // A genre_id of "-1" marks a placeholder program. It is kept only when
                            // it is the channel's sole program, so that channel still gets one
                            // entry, with start and duration "0" and empty text fields. GenreId is
                            // left unset in that entry. Placeholders on a channel that has other
                            // programs are dropped.
                            if (genreId == "-1")
                            {
                                // programCol is a lazy query, so Count() re-walks the channel's
                                // program descendants each time it is reached.
                                if (programCol.Count() == 1)
                                {
                                    programGuide.ChannelId = (channel.Attribute("id") != null) ? channel.Attribute("id").Value : string.Empty;
                                    programGuide.StartTime = "0";
                                    programGuide.Duration = "0";
                                    programGuide.Synopsis = "";
                                    programGuide.Rating = "";
                                    programGuide.ShowTitle = "";

                                    programGuideCollection.Add(programGuide);
                                }
                            }
                            else
                            {
                                programGuide.ChannelId = (channel.Attribute("id") != null) ? channel.Attribute("id").Value : string.Empty;
                                programGuide.GenreId = (program.Attribute("genre_id") != null) ? program.Attribute("genre_id").Value : string.Empty;
                                // The start value is integer-divided by 1000 and the remainder is
                                // discarded, so "1234567" becomes "1234". A non-numeric value
                                // throws, and nothing in this method catches it.
                                programGuide.StartTime = (program.Attribute("start") != null) ? (Convert.ToInt64(program.Attribute("start").Value) / 1000).ToString() : string.Empty;
                                // Duration is multiplied by 60, so "30" becomes "1800". When the
                                // attribute is absent, Duration keeps the default value of
                                // EPGProgrammGuide, and the same holds for Rating below.
                                if(program.Attribute("duration") != null) programGuide.Duration = (Convert.ToInt32(program.Attribute("duration").Value) * 60).ToString();
                                if(program.Attribute("synopsis") == null) programGuide.Synopsis = string.Empty;
                                else programGuide.Synopsis = program.Attribute("synopsis").Value;
                                if (program.Attribute("rating") != null) programGuide.Rating = program.Attribute("rating").Value;
                                programGuide.ShowTitle = (program.Attribute("title") != null) ? program.Attribute("title").Value : string.Empty;
                                programGuideCollection.Add(programGuide);
                            }


                        }
                    }
                }
            }
            return programGuideCollection;
        }

        public override List<TizenChannelMapEntity> ParseChannel()
        {
            List<TizenChannelMapEntity> channelCollection = new List<TizenChannelMapEntity>();
            IEnumerable<XElement> channelCol = XDoc.Descendants("roomtype").Descendants("channel");
            if (channelCol != null)
            {
                foreach (XElement channel in channelCol)
                {
                    // Channels without an id are skipped. Channels whose id is already in the list
                    // are also skipped, so the first occurrence of an id wins. The list is recast
                    // and scanned for every channel, so the cost grows with the square of the
                    // channel count.
                    if (channel != null && channel.Attribute("id") != null && !channelCollection.ConvertAll(b => (TizenATSCDigital)b).Any(d => d.ChannelId == Convert.ToInt64(channel.Attribute("id").Value)))
                    {
                        TizenATSCDigital channelMap = new TizenATSCDigital();
                        channelMap.RoomType = EPGROOMTYPE.HOTELROOM.ToString();
                        channelMap.ChannelName = (channel.Attribute("channel_name") != null) ? channel.Attribute("channel_name").Value : string.Empty;
                        channelMap.ChannelId = (channel.Attribute("id") != null) ? Convert.ToInt64(channel.Attribute("id").Value) : 0;
                        // The qam_major value read here is overwritten in both branches below.
                        channelMap.DisplayNumber1 = (channel.Attribute("qam_major") != null) ? Convert.ToInt64(channel.Attribute("qam_major").Value) : 0;
                        channelMap.DisplayNumber2 = (channel.Attribute("qam_minor") != null) ? Convert.ToInt64(channel.Attribute("qam_minor").Value) : 0;
                        channelMap.ProgramNumber = (channel.Attribute("channel_number") != null) ? Convert.ToInt64(channel.Attribute("channel_number").Value) : 0;
                        channelMap.PTC = (channel.Attribute("frequency") != null) ? FindPTCFromFrequency(Convert.ToDouble(channel.Attribute("frequency").Value)) : 0;
                        var subChannel = channel.Attribute("qam_minor") != null ? Convert.ToInt64(channel.Attribute("qam_minor").Value) : 0;
                        // Numbers are remapped depending on the minor number. With qam_minor 3 and
                        // channel_number 12, the result is DisplayNumber1 12, ProgramNumber 3 and
                        // DisplayNumber2 0. With qam_minor missing or 0, the result is
                        // DisplayNumber1 12, ProgramNumber 0 and DisplayNumber2 0.
                        if (subChannel != 0)
                        {
                            channelMap.DisplayNumber1 = channelMap.ProgramNumber;
                            channelMap.ProgramNumber = channelMap.DisplayNumber2;
                            channelMap.DisplayNumber2 = 0;
                        }
                        else
                        {
                            channelMap.DisplayNumber1 = channelMap.ProgramNumber;
                            channelMap.ProgramNumber = 0;
                        }
                        String modulation = channel.Attribute("modulation") != null ? channel.Attribute("modulation").Value : string.Empty;
                        // Matching is exact and case-sensitive. Any other value, including a
                        // missing attribute, falls back to VSB8.
                        switch (modulation)
                        {
                            case "8VSB": channelMap.Modulation = (int)TizenModulation.MODULATION_TYPE_VSB8; break;
                            case "64QAM": channelMap.Modulation = (int)TizenModulation.MODULATION_TYPE_QAM64; break;
                            case "QAM64": channelMap.Modulation = (int)TizenModulation.MODULATION_TYPE_QAM64; break;
                            case "256QAM": channelMap.Modulation = (int)TizenModulation.MODULATION_TYPE_QAM256; break;
                            case "QAM256": channelMap.Modulation = (int)TizenModulation.MODULATION_TYPE_QAM256; break;
                            default: channelMap.Modulation = (int)TizenModulation.MODULATION_TYPE_VSB8; break;
                        }

                        channelCollection.Add(channelMap);
                    }
                }
            }
            return channelCollection;
        }

        public override void SaveEPGXML(List<EPGGenre> genreCollection, List<EPGProgrammGuide> programGuideCollection, List<TizenChannelMapEntity> channelMapCollection)
        {
            DataObject.CloseConnection();
            string saveFilePath = this.OutputPath + TizenConstant.OsPath("\\EPG.xml");

            // Any earlier EPG.xml is removed before the new configuration is built and written.
            if (File.Exists(saveFilePath))
            {
                File.Delete(saveFilePath);
            }

            if (!Directory.Exists(this.OutputPath))
            {
                Directory.CreateDirectory(this.OutputPath);
            }
            // The cast throws InvalidCastException if any entry is not a TizenATSCDigital.
            List<TizenATSCDigital> channelFactoryCollection = channelMapCollection.ConvertAll(new Converter<TizenChannelMapEntity, TizenATSCDigital>(b => (TizenATSCDigital)b));


            TizenEPGConfiguration EPGConfigurations = new TizenEPGConfiguration();

            GenreInfo genreInfo = new GenreInfo();
            genreInfo.GenreCount = genreCollection.Count();
            // The genre list is flat: each genre adds a GenreID element followed by a GenreName
            // element directly under GenreList, so consumers must read them in pairs. An empty
            // genre list yields a bare GenreList root with GenreCount 0.
            XmlDocument xDoc = new XmlDocument();
            XmlNode rootNode = xDoc.CreateElement("GenreList");
            xDoc.AppendChild(rootNode);
            foreach (EPGGenre gnr in genreCollection)
            {
                XmlNode childNode = xDoc.CreateElement("GenreID");
                childNode.InnerText = gnr.Id;
                rootNode.AppendChild(childNode);
                childNode = xDoc.CreateElement("GenreName");
                childNode.InnerText = gnr.Name;
                rootNode.AppendChild(childNode);
            }
            genreInfo.GenreList = xDoc;

            List<EPGData> epgDataCollection = new List<EPGData>();
            foreach (TizenATSCDigital channel in channelFactoryCollection)
            {
                EPGData Epg = new EPGData();
                // The entry is keyed by IPGChannelId, while programs are matched below by
                // ChannelId.
                Epg.ChannelID = channel.IPGChannelId;
                Epg.AnteenaType = 1;
                // .Value throws if ProgramNumber or PTC is null. Channels built by ParseChannel
                // always set both.
                Epg.ProgramNo = channel.ProgramNumber.Value;
                Epg.PTC = channel.PTC.Value;
                // Program ChannelId strings are parsed to long on every comparison, and a
                // non-numeric one throws. A channel with no programs still gets an entry, but
                // ProgramCount and ProgramInfo stay at their defaults.
                if (programGuideCollection.Any(d => Convert.ToInt64(d.ChannelId) == channel.ChannelId))
                {
                    Epg.ProgramCount = programGuideCollection.Where(d => Convert.ToInt64(d.ChannelId) == channel.ChannelId).Count();
                    var programs = programGuideCollection.Where(d => Convert.ToInt64(d.ChannelId) == channel.ChannelId).ToList();
                    // Each matched program is passed through WithGuideChannelId together with the
                    // channel's IPGChannelId before it is stored.
                    var guidePrograms = programs.Select(c => WithGuideChannelId(c, channel.IPGChannelId)).ToList();
                    Epg.ProgramInfo = guidePrograms;

                }
                epgDataCollection.Add(Epg);
            }

            EPGConfigurations.genreInfo = genreInfo;
            EPGConfigurations.epgData = epgDataCollection;

            EPGWriteToXML(EPGConfigurations);
        }

        public override void SaveChannels(List<TizenChannelMapEntity> channelMapCollection, IChannel channel)
        {
            // The region passed to the base constructor decides, together with the given channel,
            // which ICDTV implementation saves the list. The data object must be attached before
            // SaveChannel is called.
            ChannelFactory channelFactory = new ChannelFactory(channel, Region);
            ICDTV cdtv = channelFactory.GetCDTV();
            cdtv.SetDataObject(DataObject);
            cdtv.SaveChannel(channelMapCollection);
        }

        /// <summary>
        /// The table lists segments. Each entry starts a run of PTC numbers from its Ptc up to one
        /// below the next entry's Ptc, and the frequency rises by 6 for each step from the entry's
        /// Freq. For example, 63 falls in the segment with Ptc 2 and Freq 57: index 2 gives 57 and
        /// index 3 gives 63, so the method returns 3. If no value matches, it returns 255.
        /// </summary>
        private long FindPTCFromFrequency(double val)
        {
            int count = 0;
            bool found = false;
            long ptcFreq = 255;
            List<TizenCablePTCFreq> tizenCablePTCFreq = new List<TizenCablePTCFreq>();
            tizenCablePTCFreq.Add(new TizenCablePTCFreq() { Ptc = 1, Freq = 75 });
            tizenCablePTCFreq.Add(new TizenCablePTCFreq() { Ptc = 2, Freq = 57 });
            tizenCablePTCFreq.Add(new TizenCablePTCFreq() { Ptc = 5, Freq = 79 });
            tizenCablePTCFreq.Add(new TizenCablePTCFreq() { Ptc = 7, Freq = 177 });
            tizenCablePTCFreq.Add(new TizenCablePTCFreq() { Ptc = 14, Freq = 123 });
            tizenCablePTCFreq.Add(new TizenCablePTCFreq() { Ptc = 23, Freq = 219 });
            tizenCablePTCFreq.Add(new TizenCablePTCFreq() { Ptc = 95, Freq = 93 });
            tizenCablePTCFreq.Add(new TizenCablePTCFreq() { Ptc = 100, Freq = 651 });
            tizenCablePTCFreq.Add(new TizenCablePTCFreq() { Ptc = 136, Freq = -1 });
            tizenCablePTCFreq.Add(new TizenCablePTCFreq() { Ptc = -1, Freq = 0 });
            
            // No entry has Ptc 255, so the scan stops only on a match or at the end of the table.
            // The entries with Ptc 136 and -1 contribute no indices, because the next Ptc is lower
            // or there is no next entry.
            while (count < tizenCablePTCFreq.Count && tizenCablePTCFreq[count].Ptc != 255)
            {
                
                for (int index = tizenCablePTCFreq[count].Ptc; ((count + 1) < tizenCablePTCFreq.Count) && (index < tizenCablePTCFreq[count + 1].Ptc); index++)
                {
                    double calFreq = ((index - tizenCablePTCFreq[count].Ptc) * 6) + tizenCablePTCFreq[count].Freq;

                    // The comparison is exact double equality, so 63.0 matches but 63.5 or 63.0001
                    // falls through to 255.
                    if (val.Equals(calFreq))
                    {
                        // Indices reached here are at most 135, so the byte cast does not change
                        // the value.
                        ptcFreq = (byte)index;
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    break;
                }
                count++;
            }
            return ptcFreq;
        }
    }
}
