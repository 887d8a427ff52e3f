/*
 * Resolves a TV model's details from ModelInfoTizen.xml. ReadModelInfo builds a lookup key from
 * the panel size, a region letter and the series minus its first character. It takes the first
 * item whose software name, region and TV model name match, and writes year, name, configuration
 * file name, satellite flag and tuner value back into the object it was given. The
 * ModelConfiguration it sets is the file name that TizenHospitalityConfigurationParser loads.
 */
using System;
using System.Configuration.Assemblies;
using System.Linq;
using System.Xml.Linq;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class TizenModelInfoParser
    {
        /// <summary>
        /// Region letters used in the lookup key: N for the ATSC region group, E for EU and A for
        /// everything else.
        /// </summary>
        string valueN = "N";
        string valueA = "A";
        string valueE = "E";

        public void ReadModelInfo(TizenModelInformation modelInformationObject)
        {
            try
            {
                // Only empty strings are rejected here; a null ModelRegion fails later in
                // Enum.Parse and is reported as ModelInfoXmlParser instead.
                if (modelInformationObject.ModelRegion == string.Empty
                    || modelInformationObject.ModelSeries == string.Empty
                    || modelInformationObject.ModelPanelSize == string.Empty
                    || modelInformationObject.ModelSoftWareName == string.Empty)
                {
                    throw new TizenException(((int)TizenConstant.Messages.ModelInfoFileNotFound).ToString());
                }

                //initialize the modelName 
                string modelName = string.Empty;
                //logic for getting the region value 
                string region = modelInformationObject.ModelRegion;
                //logic for get Series value
                string series = modelInformationObject.ModelSeries;
                //logic for get the panelsize
                string panelsize = modelInformationObject.ModelPanelSize;
                //logic for get softwareName
                string softwareName = modelInformationObject.ModelSoftWareName;
                // The standard defaults to DVB and is switched to ATSC only for the regions in the
                // first case group, even when no XML item matches.
                modelInformationObject.Modelstandard = "DVB";

                string xmlPath = TizenGlobalMember.ApplicationAssemblyPath + TizenConstant.OsPath("\\TizenConfiguration\\ModelInfoTizen.xml");
                // The region is parsed before the file check, so a region that is not a Region
                // member name fails as ModelInfoXmlParser even if the XML file is missing.
                TizenConstant.Region reg = (TizenConstant.Region)Enum.Parse(typeof(TizenConstant.Region), modelInformationObject.ModelRegion);

                if (!(System.IO.File.Exists(xmlPath)))
                {
                    throw new TizenException(((int)(TizenConstant.Messages.ModelInformation_XMLFILEPATHONTFOUND)).ToString());
                }
                else
                {

                    switch (reg)
                    {
                        case TizenConstant.Region.US:
                        case TizenConstant.Region.USA:
                        case TizenConstant.Region.KOR:
                        case TizenConstant.Region.SA:
                        case TizenConstant.Region.CHILE:
                        case TizenConstant.Region.COLOMBIA:
                        case TizenConstant.Region.BRA:
                            modelInformationObject.Modelstandard = "ATSC";
                            //start the extraction of modelName for nort america 
                            modelName = valueN;
                            break;
                        case TizenConstant.Region.EU: modelName = valueE; break;
                        case TizenConstant.Region.ASIA:
                        case TizenConstant.Region.MEA:
                        case TizenConstant.Region.TAIWAN:
                        case TizenConstant.Region.CHI: modelName = valueA; break;
                        default:
                            modelName = valueA;
                            break;
                    }

                    // Example: panel size "40", region EU and series "A12" give "40E12"; a
                    // one-character series adds nothing after the letter.
                    modelName = panelsize + modelName + series.Substring(1);//Build the modelName to look up in the ModelInfo file   
                    // XML document object 
                    XDocument doc = XDocument.Load(xmlPath);

                    // The Region attribute is compared with the raw region string, not the enum
                    // value, and TVModelName only has to contain the key, so "40E12" also matches
                    // "140E123".
                    var values = from x in doc.Descendants("item")
                                 where x.Attribute("ModelName") != null
                                 && x.Attribute("ModelName").Value == softwareName
                                 && x.Attribute("Region") != null && x.Attribute("Region").Value == region
                                 && x.Attribute("TVModelName") != null && x.Attribute("TVModelName").Value.Contains(modelName)
                                 select new
                                 {
                                     year = x.Attribute("Year") != null ? x.Attribute("Year").Value : string.Empty,
                                     modelName = x.Attribute("TVModelName") != null ? x.Attribute("TVModelName").Value : string.Empty,
                                     configurationName = x.Attribute("FileName") != null ? x.Attribute("FileName").Value : string.Empty,
                                     isSatellite = x.Attribute("Satellite") != null ? x.Attribute("Satellite").Value : string.Empty,
                                     tunnerValue = x.Attribute("TunnerValue") != null ? x.Attribute("TunnerValue").Value : string.Empty
                                 };

                    // Only the first match is applied; if nothing matches, the output fields keep
                    // their previous values and no error is raised.
                    foreach (var item in values)
                    {
                        modelInformationObject.ModelYear = item.year;
                        modelInformationObject.ModelName = item.modelName;
                        modelInformationObject.ModelConfiguration = item.configurationName;
                        // A Satellite attribute must be "true" or "false" in any letter case; any
                        // other text makes Convert.ToBoolean throw, and the error surfaces as
                        // ModelInfoXmlParser.
                        modelInformationObject.IsSatellite = !string.IsNullOrEmpty(item.isSatellite) && Convert.ToBoolean(item.isSatellite);
                        modelInformationObject.TunnerValue = item.tunnerValue;
                        break;
                    }
                }
            }
            catch (TizenException)
            {
                // TizenException passes through with its own code; other errors, including a
                // malformed XML file, become ModelInfoXmlParser.
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(((int)TizenConstant.Messages.ModelInfoXmlParser).ToString());
            }
        }
    }
}
