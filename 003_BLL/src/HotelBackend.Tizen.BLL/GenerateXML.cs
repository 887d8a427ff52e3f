namespace HotelBackend.Tizen.BLL
{
    using System.IO;
    using System.Xml.Serialization;
    using HotelBackend.Tizen.Entity;

    /// <summary>
    /// This is the Main Starting Point For Generating the XML
    /// Here the Common Parsed Objects for each region will be received
    /// Then That Common Objects will be set to the TizenXMLConfiguration class
    /// and that information will be serialized  and written into the output XML file
    /// </summary>
    public class GenerateXML
    {
        /// <summary>
        /// gets or sets output path
        /// </summary>
        public string OutPutPath { get; set; }

        /// <summary>
        /// tizen XML Configuration instance
        /// </summary>
        private TizenXMLConfiguration xmlConfiguration = new TizenXMLConfiguration();

        /// <summary>
        /// gets or sets information
        /// </summary>
        public Information XMLInformation
        {
            // These write-only setters copy straight into xmlConfiguration, the object that
            // SerializeToXML writes, so the last value set before serializing is the one written.
            set
            {
                this.xmlConfiguration.Information = value;
            }
        }

        /// <summary>
        /// gets or sets hospitality
        /// </summary>
        public Hospitality XMLHospitality
        {
            set
            {
                this.xmlConfiguration.Hospitality = value;
            }
        }

        /// <summary>
        /// gets or sets channel map
        /// </summary>
        public ChannelMap XMLChannelMap
        {
            set
            {
                this.xmlConfiguration.ChannelMap = value;
            }
        }

        /// <summary>
        /// gets or sets server IP setting
        /// </summary>
        public string XMLServerIPSetting
        {
            set
            {
                this.xmlConfiguration.ServerIPSetting = value;
            }
        }

        /// <summary>
        /// gets or sets server HMS setting
        /// </summary>
        public string XMLServerHMSSetting
        {
            set
            {
                this.xmlConfiguration.ServerHMSSetting = value;
            }
        }

        /// <summary>
        /// gets or sets tizen DRM
        /// </summary>
        public TizenDRM xmlTizenDRM
        {
            set
            {
                this.xmlConfiguration.DRM = value;
            }
        }

        /// <summary>
        /// Gets or sets PTC Air.
        /// </summary>
        public PTC XMLPTCAir { get; set; }

        /// <summary>
        /// Gets or sets PTC Cable.
        /// </summary>
        public PTC XMLPTCCable { get; set; }

        /// <summary>
        /// Serialize the XMLConfiguration and Write it into the output XML file
        /// </summary>
        public void SerializeToXML()
        {
            try
            {
                // The serializer is built from the runtime type of the configuration, so a derived
                // configuration type is written with its own members.
                XmlSerializer xsSubmit = new XmlSerializer(this.xmlConfiguration.GetType());
                // An existing file is deleted first because FileMode.OpenOrCreate does not
                // truncate; a shorter new document would otherwise leave old bytes at its end.
                if (File.Exists(this.OutPutPath))
                {
                    File.Delete(this.OutPutPath);
                }

                string outputDir = Path.GetDirectoryName(this.OutPutPath);
                if (!Directory.Exists(outputDir))
                {
                    Directory.CreateDirectory(outputDir);
                }

                using (FileStream fileStream = new FileStream(this.OutPutPath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    MyXmlWriter textWriter = new MyXmlWriter(fileStream);
                    textWriter.Formatting = System.Xml.Formatting.Indented;
                    xsSubmit.Serialize(textWriter, this.xmlConfiguration);
                }
            }
            catch
            {
                // Every failure (bad path, IO error or serialization error) is reported as this
                // one TizenException, and the original exception is dropped.
                throw new TizenException(ErrorOutput.TizenXMLFileGenerationError);
            }
        }
    }
}
