/*
 * Produces the Tizen properties XML for one TV model, keyed by region, model and software name.
 * The model's row in ModelInfoTizen.xml gives the factory file name, series, year, smart flag and
 * broadcast standard. That factory file gives the external inputs, the IP-digital flag, the
 * satellite flag and a copy of its Factory element. A region-specific channel factory then fills
 * the channel properties and frequency tables. The whole object is serialized, its tags are
 * rewritten and it is written to CloneOuputPath. The steps share PropertiesXML and TizenModelData
 * and must run in the order ModelProperties calls them, because each one reads what the one before
 * it stored.
 */
namespace HotelBackend.Tizen.BLL
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using HotelBackend.Tizen.Entity;

    #region Save Tizen Properties
    /// <summary>
    /// This is the entry point for the Tizen Properties.
    /// This will invoke the relavant function based on the Model, Region, SwName
    /// Channel Information and FactoryInformation
    /// </summary>
    public class SaveTizenProperties : TizenClone
    {
        /// <summary>
        /// properties xml object
        /// </summary>
        private HotelBackend.Tizen.Entity.Properties PropertiesXML = new HotelBackend.Tizen.Entity.Properties();

        /// <summary>
        /// gets or sets region.
        /// </summary>
        private string Region = string.Empty;

        /// <summary>
        /// gets or sets model.
        /// </summary>
        private string Model = string.Empty;

        /// <summary>
        /// gets or sets swName.
        /// </summary>
        private string SwName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveTizenProperties" /> class.
        /// </summary>
        /// <param name="region">region</param>
        /// <param name="model">model</param>
        /// <param name="swName">swName</param>
        /// <param name="outputPath">outputPath</param>
        public SaveTizenProperties(string region, string model, string swName, string outputPath)
            : base(string.Empty, outputPath)
        {
            // The three values are the lookup keys: region is matched against the Region
            // attribute, model against TVModelName and swName against ModelName in
            // ModelInfoTizen.xml.
            this.Region = region;
            this.Model = model;
            this.SwName = swName;
        }

        /// <summary>
        /// Save Tizen Properties for the given modelname.
        /// This will invoke the relavant function based on the Model, Region, SwName
        /// Channel Information and FactoryInformation
        /// </summary>
        /// <returns>int number</returns>
        public override int Execute()
        {
            // Execute never lets an exception out; success gives 0 and any failure gives -1. A
            // TizenException prints its own message, and any other exception prints the generic
            // save-properties error.
            int returnValue = 0;
            try
            {
                this.ModelProperties();
            }
            catch (TizenException ex)
            {
                returnValue = -1;
                Console.WriteLine(ex.Message);
            }
            catch (Exception)
            {
                returnValue = -1;
                Console.WriteLine(ErrorOutput.TizenSavePropertiesError);
            }

            return returnValue;
        }

        /// <summary>
        /// This is the starting point for the Tizen PRoperties XML File Generation
        /// This will invoke the relavant function based on the Model, Region, SwName
        /// Channel Information and FactoryInformation
        /// </summary>
        public void ModelProperties()
        {
            try
            {
                // GetModelInformation sets ModelConfiguration, which names the factory file.
                // ReadFactoryConfiguration sets IPDigital and IsSatellite, which
                // GetModelChannelType reads, and serialization writes the finished result.
                this.GetModelInformation();
                this.ReadFactoryConfiguration();
                this.GetModelChannelType();
                this.SerializePropertiesToXML();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This Function for get Model Specific information
        /// from the Configuration file
        /// Sets TizenModelData of the base class
        /// </summary>
        private void GetModelInformation()
        {
            try
            {                
                string tizen = "Yes";
                string item = "item";
                string region = "Region";
                string tvModelName = "TVModelName";
                string modelName = "ModelName";
                string fileName = "FileName";
                string series = "Series";
                string year = "Year";
                string smart = "Smart";

                // TizenModelData is rebuilt on each call. ModelLocalSet is set to the region, and
                // it is the argument later passed to every Frequency, Satellites and SymbolRates
                // call.
                this.TizenModelData = new HotelBackend.Tizen.Entity.TizenModelInformation();

                this.TizenModelData.ModelRegion = this.Region;
                this.TizenModelData.ModelName = this.Model;
                this.TizenModelData.ModelSoftWareName = this.SwName;
                this.TizenModelData.ModelLocalSet = this.Region;

                string filePath = TizenGlobalMember.ApplicationAssemblyPath + "\\TizenConfiguration\\ModelInfoTizen.xml";
                XDocument doc = XDocument.Load(filePath);

                // An item matches only when all three attributes are present and equal the keys
                // exactly, case included. With no match the loop body never runs, so the model
                // fields keep whatever a new TizenModelInformation holds. With several matches the
                // last one wins.
                IEnumerable<XElement> bulk = from x in doc.Descendants(item)
                                             where x.Attribute(region) != null && x.Attribute(region).Value == this.TizenModelData.ModelRegion
                                             where x.Attribute(tvModelName) != null && x.Attribute(tvModelName).Value == this.TizenModelData.ModelName
                                             where x.Attribute(modelName) != null && x.Attribute(modelName).Value == this.TizenModelData.ModelSoftWareName
                                             select x;

                foreach (XElement element in bulk)
                {
                    this.TizenModelData.ModelConfiguration = element.Attribute(fileName) != null ? element.Attribute(fileName).Value : string.Empty;
                    this.TizenModelData.ModelSeries = element.Attribute(series) != null ? element.Attribute(series).Value : string.Empty;
                    this.TizenModelData.ModelYear = element.Attribute(year) != null ? element.Attribute(year).Value : string.Empty;
                    // The panel size is the two characters at indexes 2 and 3 of the model name,
                    // so "AB40XYZ" gives "40". A name shorter than four characters throws, and
                    // that is reported as the model configuration parsing error.
                    this.TizenModelData.ModelPanelSize = this.TizenModelData.ModelName.Substring(2, 2);
                    // Convert.ToBoolean accepts only "true" or "false" in any case. A value such
                    // as "Yes" throws FormatException, and that ends up as the parsing error.
                    if (element.Attribute(smart) != null && Convert.ToBoolean(element.Attribute(smart).Value))
                        this.TizenModelData.IsSmart = true;
                    else
                        this.TizenModelData.IsSmart = false;

                    // US, USA and KOR give ATSC and every other region gives DVB.
                    // GetModelChannelType uses the same split when it picks ATSCChannels or
                    // DVBChannels.
                    if (this.TizenModelData.ModelRegion == TizenConstant.Region.US.ToString()
                        || this.TizenModelData.ModelRegion == TizenConstant.Region.USA.ToString()
                        || this.TizenModelData.ModelRegion == TizenConstant.Region.KOR.ToString())
                    {
                        this.TizenModelData.Modelstandard = "ATSC";
                    }
                    else
                    {
                        this.TizenModelData.Modelstandard = "DVB";
                    }
                }

                // Smart is written as bool.ToString(), so it is "True" or "False". Tizen is always
                // "Yes".
                this.PropertiesXML.Type = this.TizenModelData.Modelstandard;
                this.PropertiesXML.Smart = this.TizenModelData.IsSmart.ToString();
                this.PropertiesXML.Tizen = tizen;
            }
            catch
            {
                // Any failure, a missing ModelInfoTizen.xml included, is replaced by a single
                // TizenException with the parsing error code, and the original exception detail is
                // dropped.
                throw new TizenException(ErrorOutput.TizenModelConfigurationFileParsingError);
            }
        }

        /// <summary>
        /// Reading the Importent Amd Common Data from the configuration file
        /// and Set it to _properties XML instance.
        /// After Setting the data serialize the _properties
        /// into the string and write it into the Properties.Xml File
        /// </summary>
        private void ReadFactoryConfiguration()
        {
            try
            {
                string factoryExt = ".xml";
                string powerOnChannel = "ID_HOTEL_POWER_ON_CHANNEL_TYPE";
                string powerOnSource = "ID_HOTEL_POWER_ON_SOURCE";
                string tv = "TV";
                string hotelReachNetwork = "ID_HOTEL_REACH_NETWORK_MODE";
                string factory = "Factory";
                string item = "item";
                string id = "id";
                string value = "value";
                string title = "title";
                string last = "Last";

                // The factory file is the model's FileName attribute plus ".xml", inside the
                // TizenConfiguration folder next to the application assembly.
                string filePath = TizenGlobalMember.ApplicationAssemblyPath + TizenConstant.OsPath("\\TizenConfiguration\\") + this.TizenModelData.ModelConfiguration + factoryExt;
                if (File.Exists(filePath))
                {
                    string factoryInfoString = null;
                    XDocument factoryInformation = XDocument.Load(filePath);
                    var doc = factoryInformation.Descendants().Elements(factory);
                    // This finds Factory elements that are children of some element, so a document
                    // whose root is Factory gives null. SingleOrDefault returns null when there is
                    // none and throws when there are several, and that reaches the generic catch.
                    XElement factoryXml = (from item1 in factoryInformation.Descendants().Elements(factory)
                                               select item1).SingleOrDefault();
                    // When no Factory element is found, nothing is set. Inputs, IPDigital,
                    // FactoryInfo and IsSatellite keep their previous values and no error is
                    // raised.
                    if (factoryXml != null)
                    {
                        factoryInfoString = factoryXml.ToString();
                        // These are the value children of every item whose id is
                        // ID_HOTEL_POWER_ON_SOURCE.
                        var sourceInputs = (from factoryContent in factoryXml.Elements(item)
                                            where factoryContent.Attribute(id) != null && factoryContent.Attribute(id).Value == powerOnSource
                                            select factoryContent).Elements(value);
                        foreach (var sourceInput in sourceInputs)
                        {
                            // TV is skipped in any letter case, and titles containing "Last" are
                            // skipped only in that exact case. For titles "TV", "HDMI1" and "Last
                            // Input", only HDMI1 becomes an external input.
                            if (sourceInput.Attribute(title) != null && sourceInput.Attribute(title).Value.ToUpper() != tv && !sourceInput.Attribute(title).Value.Contains(last))
                                this.PropertiesXML.ExternalInputs.Add(new Input() { Text = sourceInput.Attribute(title).Value.ToString() });
                        }

                        // Merely having an ID_HOTEL_REACH_NETWORK_MODE item turns IP digital on,
                        // whatever its values are.
                        if (factoryXml.Elements(item).Any(factoryContent => factoryContent.Attribute(id) != null && factoryContent.Attribute(id).Value == hotelReachNetwork))
                        {
                            this.PropertiesXML.Channel.IPDigital = 1;
                        }

                        // The Factory element is parsed again into an XmlDocument so that
                        // FactoryInfo can hold it as an XmlElement. Because factoryXml is non-null
                        // here, the string is never empty.
                        if (!string.IsNullOrEmpty(factoryInfoString))
                        {
                            XmlDocument docment = new XmlDocument();
                            docment.LoadXml(factoryInfoString);
                            this.PropertiesXML.FactoryInfo = docment.DocumentElement;
                        }

                        // Satellite support is on only when the ID_HOTEL_POWER_ON_CHANNEL_TYPE
                        // item has a value whose title is exactly "SDTV".
                        var channelInput = (from factoryContent in factoryXml.Elements(item)
                                            where factoryContent.Attribute(id) != null && factoryContent.Attribute(id).Value == powerOnChannel
                                            select factoryContent).Elements(value).Any(valueElement => valueElement.Attribute(title) != null && valueElement.Attribute(title).Value == "SDTV");
                        this.TizenModelData.IsSatellite = channelInput;
                    }
                }
                else
                {
                    // This throw is caught by the TizenException handler below, so the caller sees
                    // the factory generation error followed by a comma and the "config file not
                    // exists" message.
                    throw new TizenException(ErrorOutput.TizenConfigFileNotExists);
                }
            }
            catch (TizenException ex)
            {
                throw new TizenException(ErrorOutput.TizenFactoryPropertiesGenerationError + "," + ex.Message);
            }
            catch (Exception)
            {
                throw new TizenException(ErrorOutput.TizenFactoryPropertiesGenerationError);
            }
        }

        /// <summary>
        /// This function based on the Model Configruation
        /// (1)It genereate the information about ATV, DTV, CATV, CDTV properties. 
        /// (2) Also Generate the Satelitte properties aslo 
        /// using the channel factory
        /// Finally Store all channel information in the _properties object.
        /// </summary>
        private void GetModelChannelType()
        {
            try
            {
                ChannelFactory channelFactory = null;

                // Enum.Parse is case-sensitive, and a region name that is not in
                // TizenConstant.Region throws. That is reported as the channel properties error.
                // EU, CHI and every other region use DVBChannels.
                switch ((TizenConstant.Region)Enum.Parse(typeof(TizenConstant.Region), this.TizenModelData.ModelRegion))
                {
                    case TizenConstant.Region.US:
                    case TizenConstant.Region.USA:
                    case TizenConstant.Region.KOR:
                        channelFactory = new ChannelFactory(new ATSCChannels(), this.TizenModelData.ModelRegion);
                        break;
                    case TizenConstant.Region.EU:
                        channelFactory = new ChannelFactory(new DVBChannels(), this.TizenModelData.ModelRegion);
                        break;
                    case TizenConstant.Region.CHI:
                        channelFactory = new ChannelFactory(new DVBChannels(), this.TizenModelData.ModelRegion);
                        break;
                    default:
                        channelFactory = new ChannelFactory(new DVBChannels(), this.TizenModelData.ModelRegion);
                        break;
                }

                IATV atv = channelFactory.GetATV();
                IDTV dtv = channelFactory.GetDTV();
                ICATV catv = channelFactory.GetCATV();
                ICDTV cdtv = channelFactory.GetCDTV();
                ISDTV sdtv = channelFactory.GetSDTV();

                IChannelAntenna antenna = channelFactory.GetChannelAntenna();

                // IPDigital is read before Channel is replaced by the antenna's properties.
                // Otherwise the value set from the factory file in ReadFactoryConfiguration would
                // be lost.
                ChannelProperties channelObj = antenna.GetChannelProperties();
                bool ipDigital = this.PropertiesXML.Channel.IPDigital == 1;
                this.PropertiesXML.Channel = channelObj;

                // IP digital is set to 1 for smart models or when the factory file asked for it.
                // It is never cleared here, so a 1 that comes from the antenna's properties stays.
                if (this.TizenModelData.IsSmart || ipDigital)
                    this.PropertiesXML.Channel.IPDigital = 1;

                this.PropertiesXML.parameters.Air.ATVFrequencies = atv.Frequency(this.TizenModelData.ModelLocalSet);
                this.PropertiesXML.parameters.Air.DTVFrequencies = dtv.Frequency(this.TizenModelData.ModelLocalSet);
                this.PropertiesXML.parameters.Cable.CATVFrequencies = catv.Frequency(this.TizenModelData.ModelLocalSet);
                this.PropertiesXML.parameters.Cable.CDTVFrequencies = cdtv.Frequency(this.TizenModelData.ModelLocalSet);

                // Satellite frequencies, satellites and symbol rates are filled only for models
                // whose factory file listed the SDTV power-on channel type. Otherwise those
                // parameters keep their defaults.
                if (this.TizenModelData.IsSatellite)
                {
                    this.PropertiesXML.Channel.SatelliteDigital = 1;

                    sdtv = channelFactory.GetSDTV();
                    this.PropertiesXML.parameters.Satellite.Frequencies = sdtv.Frequency(this.TizenModelData.ModelLocalSet);
                    this.PropertiesXML.parameters.Satellite.Satellites = sdtv.Satellites(this.TizenModelData.ModelLocalSet);
                    this.PropertiesXML.parameters.Satellite.SymbolRates = sdtv.SymbolRates(this.TizenModelData.ModelLocalSet);
                }
            }            
            catch (TizenException)
            {
                throw new TizenException(ErrorOutput.TizenChannelPropertiesGenerationError);
            }
            catch (Exception)
            {
                throw new TizenException(ErrorOutput.TizenChannelPropertiesGenerationError);
            }
        }

        /// <summary>
        /// Serialize the Properties XML Data and writting it into properties xml file.
        /// </summary>
        private void SerializePropertiesToXML()
        {
            try
            {
                // The rewrite is plain text. It removes every FactoryList and Factory tag spelled
                // exactly as shown, which includes the copied factory element when it has no
                // attributes, and then renames FactoryInfo to Factory. The renaming must come
                // after the removal, or the new Factory tags would be stripped too.
                string factoryListOpenTag = "<FactoryList>";
                string factoryListCloseTag = "</FactoryList>";
                string factoryOpenTag = "<Factory>";
                string factoryCloseTag = "</Factory>";
                string factoryInfoOpenTag = "<FactoryInfo>";
                string factoryInfoCloseTag = "</FactoryInfo>";

                XmlSerializer xmlSerializer = new XmlSerializer(this.PropertiesXML.GetType());

                if (File.Exists(this.CloneOuputPath))
                {
                    File.Delete(this.CloneOuputPath);
                }

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "  ";
                settings.Encoding = new UnicodeEncoding(false, false);
                // Leaving out the XML declaration means that, after Trim, the written text starts
                // at the root element.
                settings.OmitXmlDeclaration = true;

                StringBuilder builder = new StringBuilder();

                using (XmlWriter writer = XmlWriter.Create(builder, settings))
                {
                    xmlSerializer.Serialize(writer, this.PropertiesXML);
                }

                string xmlString = builder.ToString().Replace(factoryListOpenTag, string.Empty).Replace(factoryListCloseTag, string.Empty);
                xmlString = xmlString.Replace(factoryOpenTag, string.Empty).Replace(factoryCloseTag, string.Empty).Replace(factoryInfoOpenTag, factoryOpenTag).Replace(factoryInfoCloseTag, factoryCloseTag).Trim();

                string outputDir = System.IO.Path.GetDirectoryName(this.CloneOuputPath);
                if (!Directory.Exists(outputDir))
                {
                    Directory.CreateDirectory(outputDir);
                }

                if (File.Exists(this.CloneOuputPath))
                {
                    File.Delete(this.CloneOuputPath);
                }

                // The finished string is written in one call to a fresh file. StreamWriter's
                // default encoding is UTF-8.
                using (TextWriter writer = new StreamWriter(this.CloneOuputPath))
                {
                    writer.Write(xmlString);
                }
            }
            catch
            {
                // Every failure in serialization or file output is reported as the same
                // serialize-properties error.
                throw new TizenException(ErrorOutput.SerializeTizenPropertiesError);
            }
        }
    }

    #endregion
}
