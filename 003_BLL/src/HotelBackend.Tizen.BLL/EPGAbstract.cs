namespace HotelBackend.Tizen.BLL
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using HotelBackend.Tizen.Entity;

    /// <summary>
    /// This is the main file for Abstarct Class for EPG Files
    /// based on the almost metadata the  Based on the Channel
    /// equivalent epg.xml file will be generated 
    /// </summary>
    public abstract class EPGAbstract
    {
        #region private Dataa

        /// <summary>
        /// Last loaded input document
        /// </summary>
        private XDocument xDoc;

        #endregion

        #region protected Data
        /// <summary>
        /// gets or sets input path
        /// </summary>
        protected string InputPath = string.Empty;

        /// <summary>
        /// gets or sets output path
        /// </summary>
        protected string OutputPath = string.Empty;

        /// <summary>
        /// gets or sets region
        /// </summary>
        protected string Region = string.Empty;
        #endregion

        #region public data

        /// <summary>
        /// Gets or sets  Data Object
        /// </summary>
        public HotelBackend.Tizen.BLL.DataObject.AbstractDataObject DataObject;

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="EPGAbstract" /> class.
        /// </summary>
        public EPGAbstract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EPGAbstract" /> class.
        /// </summary>
        /// <param name="region">region name </param>
        /// <param name="input">input the the epg related files will be save</param>
        /// <param name="output">output the location where the epg sub folder will be created </param>
        public EPGAbstract(string region, string input, string output)
        {
            this.InputPath = input;
            this.OutputPath = output;
            this.Region = region;
        }

        #region Abstract
        /// <summary>
        /// Parsing the Genre from the metadata files and return it as List
        /// </summary>
        /// <returns>List of Genre collection</returns>
        public abstract List<EPGGenre> ParseGenre();

        /// <summary>
        /// Parsing the Program guide from the metadata files and return it as List
        /// </summary>
        /// <returns>List gf Programme Guide</returns>
        public abstract List<EPGProgrammGuide> ParseProgramGuide();

        /// <summary>
        /// Parsing the channel map from the metadata files and return it as List
        /// </summary>
        /// <returns>List of channle collection</returns>
        public abstract List<TizenChannelMapEntity> ParseChannel();

        /// <summary>
        /// Save genre, programguide and channel map as EPg.XMl
        /// </summary>
        /// <param name="genreCollection">List of genre collection</param>
        /// <param name="programGuideCollection">List of programme guide collection</param>
        /// <param name="channelMapCollection">List of channel  collection</param>
        public abstract void SaveEPGXML(List<EPGGenre> genreCollection, List<EPGProgrammGuide> programGuideCollection, List<TizenChannelMapEntity> channelMapCollection);
 
        /// <summary>
        /// Save the channels.xml filre 
        /// </summary>
        /// <param name="channelMapCollection">List of Channel collection</param>
        /// <param name="channel"> instance of channel</param>
        public abstract void SaveChannels(List<TizenChannelMapEntity> channelMapCollection, IChannel channel);
        
        #endregion


        #region Protected methodss

        /// <summary>
        /// gets or sets xDoc
        /// </summary>
        protected XDocument XDoc
        {
            get
            {
                this.xDoc = XDocument.Load(this.InputPath);
                return this.xDoc;
            }

            set
            {

            }
        }


        /// <summary>
        /// A copy of the programme that names its channel by the guide id; the shared programme list keeps the ids it was read with.
        /// </summary>
        /// <param name="program">programme as read from the EPG file</param>
        /// <param name="ipgChannelId">guide id of the programme's channel</param>
        /// <returns>the copy</returns>
        protected static EPGProgrammGuide WithGuideChannelId(EPGProgrammGuide program, long ipgChannelId)
        {
            return new EPGProgrammGuide { ChannelId = ipgChannelId.ToString(), GenreId = program.GenreId, StartTime = program.StartTime, Duration = program.Duration, Synopsis = program.Synopsis, Rating = program.Rating, ShowTitle = program.ShowTitle };
        }

        /// <summary>
        /// This is Entry point for EPG File generation,
        /// This method will accept the the list of the of Object and set it to the tizenConfiguration
        /// File and Serialize the and then saving the file.
        /// 
        /// </summary>
        /// <param name="epgConfiguration">Tizen configuration files with gnereted epg information </param>
        protected void EPGWriteToXML(TizenEPGConfiguration epgConfiguration)
        {
            try
            {
                string EPGfolderPath = this.OutputPath + TizenConstant.OsPath("\\EPG");
                string epgFilePath = this.OutputPath + TizenConstant.OsPath("\\EPG\\EPG.xml");


                XmlSerializer xsSubmit = new XmlSerializer(epgConfiguration.GetType());

                if (Directory.Exists(EPGfolderPath))
                {
                    Directory.Delete(EPGfolderPath, true);
                }

                Directory.CreateDirectory(EPGfolderPath);

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "  ";
                settings.Encoding = new System.Text.UnicodeEncoding(false, false);
                settings.OmitXmlDeclaration = true;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                using (XmlWriter xCreate = XmlWriter.Create(sb, settings))
                {
                    xsSubmit.Serialize(xCreate, epgConfiguration);
                }

                string xmlString = sb.ToString().Replace("<GenreListID>","").Replace("</GenreListID>","").Trim();
                // Parse the string to XmlDocument object
                XDocument doc = XDocument.Parse(xmlString);
                
                // Save it to file 
                doc.Save(epgFilePath);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
