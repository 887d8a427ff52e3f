/*
 * Builds EPG output for one model. It looks up the model's attributes in ModelInfoTizen.xml, reads
 * the service provider from the input XML, and picks a provider-specific EPG parser with an ATSC
 * or DVB data object and channel type. It then saves the channels and EPG XML and zips the service
 * database at the output path. Execute fixes this order because SaveEPG reads the region that
 * GetModelInformation stores in the inherited TizenModelData. Step failures become TizenException
 * codes that Execute prints before returning -1; success returns 0.
 */
namespace HotelBackend.Tizen.BLL
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Tizen.Entity;

    /// <summary>
    /// HTB to Tizen Migration Class
    /// </summary>
    public class SaveTizenEPG : TizenClone
    {
        /// <summary>
        /// Model name from the constructor; GetModelInformation matches it against the TVModelName
        /// attribute of the catalogue.
        /// </summary>
        private string Model = string.Empty;
        private string IPGType = string.Empty;

        /// <summary>
        /// Initializes a new instance of the SaveTizenEPG class
        /// </summary>
        /// <param name="year">model year</param>
        /// <param name="model">model name</param>
        /// <param name="inputPath">input path of the clone file</param>
        /// <param name="outputPath">output path of the clone file</param>
        /// <param name="ipgType">type of ipg to save</param>
        public SaveTizenEPG(string year, string model, string inputPath, string outputPath, string ipgType)
            : base(inputPath, outputPath)
        {
            this.Model = model;
            this.IPGType = ipgType;
        }

        /// <summary>
        /// This method is used to excute the process
        /// </summary>
        /// <returns>returns the excution success or failure</returns>
        public override int Execute()
        {
            int result = 0;
            try
            {
                this.GetModelInformation();
                this.UpdatePathInformation();
                this.SaveEPG();
                // Reached only when model lookup, path update and EPG saving all succeeded.
                this.ZipServiceDataBase(this.CloneOuputPath);
            }
            catch (TizenException e)
            {
                result = -1;
                Console.WriteLine(e.Message);
            }
            catch (Exception)
            {
                result = -1;
                Console.WriteLine(((int)TizenExceptionCode.UnkownError).ToString());
            }

            return result;
        }

        /// <summary>
        /// Get the Model Information - Customization Tizen Model Data
        /// </summary>
        private void GetModelInformation()
        {
            try
            {
                string exportTizen = "Yes";
                string item = "item";
                string region = "Region";
                string tvModelName = "TVModelName";
                string modelName = "ModelName";
                string fileName = "FileName";
                string series = "Series";
                string year = "Year";
                string smart = "Smart";

                this.TizenModelData = new TizenModelInformation();
                this.TizenModelData.ModelName = this.Model;

                // The catalogue is read from a TizenConfiguration folder beside the application
                // assembly, joined with a literal backslash.
                string moduleInfo = TizenGlobalMember.ApplicationAssemblyPath + "\\TizenConfiguration\\ModelInfoTizen.xml";
                XDocument xDoc = XDocument.Load(moduleInfo);

                // Selects item elements anywhere in the document whose TVModelName equals the
                // model exactly; with no match only ModelName is set and the other fields stay
                // unassigned.
                var result = from x in xDoc.Descendants(item)
                             where (x.Attribute(tvModelName) != null) && (x.Attribute(tvModelName).Value == this.TizenModelData.ModelName)
                             select x;

                // With several matches each overwrites the fields, so the last matching item wins.
                foreach (var node in result)
                {
                    this.TizenModelData.ModelConfiguration = node.Attribute(fileName) != null ? node.Attribute(fileName).Value : string.Empty;
                    this.TizenModelData.ModelSeries = node.Attribute(series) != null ? node.Attribute(series).Value : string.Empty;
                    this.TizenModelData.ModelYear = node.Attribute(year) != null ? node.Attribute(year).Value : string.Empty;
                    // Panel size is the two characters starting at index 2, so a model named
                    // AB43XY gives 43; a name shorter than four characters throws and becomes
                    // ErrorWhileGettingModelInformation.
                    this.TizenModelData.ModelPanelSize = this.TizenModelData.ModelName.Substring(2, 2);
                    this.TizenModelData.ModelRegion = node.Attribute(region) != null ? node.Attribute(region).Value : string.Empty;
                    this.TizenModelData.ModelSoftWareName = node.Attribute(modelName) != null ? node.Attribute(modelName).Value : string.Empty;
                    // LocalSet is filled from the same Region attribute as ModelRegion.
                    this.TizenModelData.ModelLocalSet = node.Attribute(region) != null ? node.Attribute(region).Value : string.Empty;
                    // Convert.ToBoolean accepts only true or false text in any case; other text
                    // throws and is reported as the model-information error.
                    if (node.Attribute(smart) != null && Convert.ToBoolean(node.Attribute(smart).Value))
                        this.TizenModelData.IsSmart = true;
                    else
                        this.TizenModelData.IsSmart = false;

                    // US, USA and KOR map to ATSC, and every other region, including an empty one,
                    // maps to DVB. This is the same split LoadTizenClone uses when choosing a
                    // channel factory.
                    if ((this.TizenModelData.ModelRegion == TizenConstant.Region.US.ToString())
                        || (this.TizenModelData.ModelRegion == TizenConstant.Region.USA.ToString())
                        || (this.TizenModelData.ModelRegion == TizenConstant.Region.KOR.ToString()))
                    {
                        this.TizenModelData.Modelstandard = "ATSC";
                    }
                    else
                    {
                        this.TizenModelData.Modelstandard = "DVB";
                    }
                }
            }
            catch
            {
                // Every failure here, a missing catalogue file included, collapses to this single
                // code.
                throw new TizenException(((int)TizenExceptionCode.ErrorWhileGettingModelInformation).ToString());
            }
        }

        /// <summary>
        /// Save the EPG
        /// </summary>
        private void SaveEPG()
        {
            EPGAbstract epgAbstract = null;
            IChannel channel = null;
            string serviceprovider = string.Empty;
            string serviceprovidertag = "ServiceProvider";
            string name = "name";
            try
            {
                // In this class the input path is an XML document, and only its first
                // ServiceProvider element is consulted.
                XDocument xDoc = XDocument.Load(this.CloneInputPath);
                XElement node = xDoc.Descendants(serviceprovidertag).FirstOrDefault();
                if (node != null)
                {
                    // The name is upper-cased so the switch matches regardless of case; a missing
                    // element or attribute falls back to the first provider value in the switch.
                    serviceprovider = node.Attribute(name) != null ? node.Attribute(name).Value.ToUpper() : "LANSATRA";
                }
                else
                {
                    serviceprovider = "LANSATRA";
                }

                string path = Path.GetDirectoryName(this.CloneOuputPath);
                // The connection string points into the folder that contains the output file.
                string serviceDataBase = "Data Source=" + path + TizenConstant.OsPath("\\\\tvs-chms\\tvs-chms\\hotel");

                // The first three provider values pair an ATSC data object with ATSCChannels, the
                // second and third sharing EPGRovi; the fourth value and any unknown one use
                // EPGOther with a DVB data object and DVBChannels.
                switch (serviceprovider)
                {
                    case "LANSATRA":
                        epgAbstract = new EPGLansatra(this.TizenModelData.ModelRegion, this.CloneInputPath, this.CloneOuputPath);
                        epgAbstract.DataObject = new DataObject.HotelATSCDataObject(serviceDataBase);
                        channel = new ATSCChannels();
                        break;
                    case "ROVI":
                        epgAbstract = new EPGRovi(this.TizenModelData.ModelRegion, this.CloneInputPath, this.CloneOuputPath);
                        epgAbstract.DataObject = new DataObject.HotelATSCDataObject(serviceDataBase);
                        channel = new ATSCChannels();
                        break;
                    case "LYNKCLOUD":
                        epgAbstract = new EPGRovi(this.TizenModelData.ModelRegion, this.CloneInputPath, this.CloneOuputPath);
                        epgAbstract.DataObject = new DataObject.HotelATSCDataObject(serviceDataBase);
                        channel = new ATSCChannels();
                        break;
                    case "OTHERS":
                        epgAbstract = new EPGOther(this.TizenModelData.ModelRegion, this.CloneInputPath, this.CloneOuputPath);
                        epgAbstract.DataObject = new DataObject.HotelDVBDataObject(serviceDataBase);
                        channel = new DVBChannels();
                        break;
                    default:
                        epgAbstract = new EPGOther(this.TizenModelData.ModelRegion, this.CloneInputPath, this.CloneOuputPath);
                        epgAbstract.DataObject = new DataObject.HotelDVBDataObject(serviceDataBase);
                        channel = new DVBChannels();
                        break;
                }

                // Genres, guide and channels are parsed first; channels are saved with the chosen
                // channel type before the EPG XML is written from all three lists.
                List<EPGGenre> genreList = epgAbstract.ParseGenre();
                List<EPGProgrammGuide> epgGuideList = epgAbstract.ParseProgramGuide();
                List<TizenChannelMapEntity> tizenChannelMapEntity = epgAbstract.ParseChannel();
                epgAbstract.SaveChannels(tizenChannelMapEntity, channel);
                epgAbstract.SaveEPGXML(genreList, epgGuideList, tizenChannelMapEntity);
            }
            catch
            {
                // Every exception, including a TizenException from the EPG classes, is replaced by
                // ErrorWhileSavingEPG, so inner codes are lost.
                throw new TizenException(((int)TizenExceptionCode.ErrorWhileSavingEPG).ToString());
            }
            finally
            {
                serviceprovider = string.Empty;
            }
        }
    }
}
