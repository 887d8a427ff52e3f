 /*
  * Turns a hospitality TV configuration XML into clone output files for one model. Execute
  * deserializes the XML and derives a TizenModelInformation into the inherited TizenModelData. It
  * then runs private steps that read that model data and the shared TizenXMLConfiguration object.
  * Several steps change that object in place before later steps save it: power-on and time-channel
  * values are rewritten, the hospitality list is merged with one parsed from the output folder,
  * and DRM JSON is stamped into IPTV channels. Only after that are the hospitality and channel
  * files written, followed by optional IP, HMS and logo settings and then packaging and info
  * files.
  */
 using HotelBackend.Tizen.Entity;
 using HotelBackend.Tizen.ProductCloneInformation;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Save Tizen clone meta information.
    /// </summary>
    public class SaveTizenClone : TizenClone
    {
        /// <summary>
        /// constructor for intiatlizing variables
        /// </summary>
        /// <param name="inputPath">XML input path</param>
        /// <param name="outputPath">clone output path</param>
        public SaveTizenClone(string inputPath, string outputPath)
            : base(inputPath, outputPath)
        {
        }

        /// <summary>
        /// execute the steps to save tizen clone data
        /// </summary>
        /// <returns>return success or fail</returns>
        public override int Execute()
        {
            // 0 is returned when every step completes. Either catch below sets -1, so callers see
            // only success or failure, while the reason goes to the console.
            Int32 returnValue = 0;

            try
            {
                // The XML at CloneInputPath becomes one TizenXMLConfiguration object, which all
                // later steps read and modify in place.
                DeserializeXML objDeserializeXML = new DeserializeXML();
                TizenXMLConfiguration objTizenXMLConfigColl = objDeserializeXML.GetDeserialInfo(base.CloneInputPath);
                // The template year is stored in a static member before the model is derived. If
                // the XML has no Information element, this dereference throws and the generic
                // catch reports 105.
                TizenConstant.TizenCloneTemplate = objTizenXMLConfigColl.Information.Year;

                // This must run first: it fills TizenModelData, whose region, software name and
                // standard every later step reads.
                this.GetModelInformation(objTizenXMLConfigColl);

                base.UpdatePathInformation();

                //Factory settings hospitality data
                this.UpdateHospitalityData(objTizenXMLConfigColl);
                // UpdateHospitalityData must run before this merge so that the power-on and
                // time-channel values it rewrites are the ones copied over the parsed list. The
                // merged list is what SaveHospitalityFiles then writes.
                this.UpdateHospitalityCollection(objTizenXMLConfigColl);
                this.SaveHospitalityFiles(objTizenXMLConfigColl);
                // DRM JSON is written into the IPTV channels' IPPort fields here, so this step
                // must come before SaveChannelFiles, which stores the channel map.
                this.SaveDRMValueInIPTVChannels(objTizenXMLConfigColl);
                this.SaveChannelFiles(objTizenXMLConfigColl);

                // The IP, HMS and logo steps are optional and run only when the XML carries them.
                // All three swallow their own errors, so a failure there leaves the result at 0.
                if (objTizenXMLConfigColl.ServerIPSetting != null)
                {
                    this.SaveIPSettings(objTizenXMLConfigColl.ServerIPSetting);
                }

                if(objTizenXMLConfigColl.ServerHMSSetting != null)
                {
                    this.SaveHMSSettings(objTizenXMLConfigColl.ServerHMSSetting);
                }

                if (objTizenXMLConfigColl.Logo!=null)
                {
                    this.SaveLogo(objTizenXMLConfigColl);
                }

                // This runs after every output file under CloneOuputPath has been written by the
                // steps above.
                base.ZipServiceDataBase(CloneOuputPath);

                // The product clone info and the validation text file go to
                // DynamicCloneOutputPath, using the model data derived at the start.
                ProducCloneInfoFile productInfoFile = new ProducCloneInfoFile();
                productInfoFile.SaveProductCloneInfo(base.DynamicCloneOutputPath, TizenModelData);
                ValidateTxtFile valtxtFile = new ValidateTxtFile();
                valtxtFile.WriteValidateTxtFile(base.DynamicCloneOutputPath);
            }
            catch (TizenException ex)
            {
                // Step methods throw TizenException with a message led by their step number, for
                // example "106,..." from model derivation. That message is printed as it is.
                returnValue = -1;
                Console.WriteLine(ex.Message);
            }
            catch (Exception)
            {
                returnValue = -1;
                // Any other exception, such as one thrown outside the step wrappers, is reported
                // only as 105.
                Console.WriteLine(105);
            }

            return returnValue;
        }

        /// <summary>
        /// Builds a TizenModelInformation from the XML Information element and a matching item in
        /// ModelInfoTizen.xml, then stores it in TizenModelData. Slicing the model name needs at
        /// least ten characters, otherwise Substring throws. Every failure surfaces as
        /// TizenException "106", with an inner TizenException message appended after the comma.
        /// </summary>
        private void GetModelInformation(TizenXMLConfiguration tizenXMLConfigColl)
        {
            try
            {
                string item = "item";
                string region = "Region";
                string tvModelName = "TVModelName";
                string modelName = "ModelName";
                string fileName = "FileName";
                string smart = "Smart";
                string satellite = "Satellite";
                string u = "U";
                string tunner = "TunnerValue";

                // When Information is null, nothing is assigned and TizenModelData keeps whatever
                // it held before.
                Information infoObj = tizenXMLConfigColl.Information;

                TizenModelInformation modelInfo = new TizenModelInformation();

                if (infoObj != null)
                {
                    modelInfo.ModelYear = infoObj.Year;
                    modelInfo.ModelRegion = infoObj.Region;
                    modelInfo.ModelLocalSet = infoObj.LocalSet;
                    modelInfo.ModelName = infoObj.Model;
                    // The series is the first character plus zero-based characters 5 to 8, with U
                    // appended when character 9 is U. For example, ABCDEFGHIU gives AFGHI and then
                    // AFGHIU. The panel size below takes characters 2 and 3, which here is CD.
                    modelInfo.ModelSeries = modelInfo.ModelName.Substring(0, 1) + modelInfo.ModelName.Substring(5, 4);
                    if (modelInfo.ModelName.Substring(9, 1) == u)
                    {
                        modelInfo.ModelSeries = modelInfo.ModelSeries + u;
                    }
                    modelInfo.ModelSoftWareName = infoObj.SWName;
                    modelInfo.ModelPanelSize = infoObj.Model.Substring(2, 2);
                    // To GetConfigurationName from ModelInfoTizen.xml
                    string PathModelInfo = TizenGlobalMember.ApplicationAssemblyPath + "\\TizenConfiguration" + "\\ModelInfoTizen.xml";

                    XDocument xDcoument = XDocument.Load(PathModelInfo);

                    // An item matches only when its ModelName equals the software name, its Region
                    // equals the region and its TVModelName equals the full model name. Items that
                    // lack any of these attributes never match.
                    var selectedElements = from el in xDcoument.Descendants(item)
                                           where el.Attribute(modelName) != null && el.Attribute(modelName).Value == modelInfo.ModelSoftWareName
                                           && el.Attribute(region) != null && el.Attribute(region).Value == modelInfo.ModelRegion
                                           && el.Attribute(tvModelName) != null && el.Attribute(tvModelName).Value == modelInfo.ModelName
                                           select new
                                           {
                                               configurationName = el.Attribute(fileName) != null ? el.Attribute(fileName).Value : string.Empty,
                                               smart = el.Attribute(smart) != null ? el.Attribute(smart).Value : string.Empty,
                                               satellite = el.Attribute(satellite) != null ? el.Attribute(satellite).Value : string.Empty,
                                               tunnerValue = el.Attribute(tunner) != null ? el.Attribute(tunner).Value : string.Empty,
                                           };

                    // If several items match, the last one wins. If none match, the configuration,
                    // smart, satellite and tuner values stay at their defaults.
                    foreach (var element in selectedElements)
                    {
                        modelInfo.ModelConfiguration = element.configurationName;
                        // Convert.ToBoolean throws on an empty string, so a matched item without a
                        // Smart attribute fails the whole step. Satellite is guarded and reads as
                        // false when absent.
                        modelInfo.IsSmart = Convert.ToBoolean(element.smart);
                        modelInfo.IsSatellite = !string.IsNullOrEmpty(element.satellite) && Convert.ToBoolean(element.satellite);
                        modelInfo.TunnerValue = element.tunnerValue;
                    }

                    // US, USA and KOR models use ATSC; every other region uses DVB.
                    // SaveChannelFiles and the DRM step both branch on this string.
                    if (modelInfo.ModelRegion == TizenConstant.Region.US.ToString() || modelInfo.ModelRegion == TizenConstant.Region.USA.ToString() || modelInfo.ModelRegion == TizenConstant.Region.KOR.ToString())
                    {
                        modelInfo.Modelstandard = "ATSC";
                    }
                    else
                    {
                        modelInfo.Modelstandard = "DVB";
                    }

                    TizenModelData = modelInfo;
                }
            }
            catch (TizenException ex)
            {
                throw new TizenException("106," + ex.Message);
            }
            catch (Exception)
            {
                throw new TizenException("106");
            }
        }

        /// <summary>
        /// Rewrites the power-on channel and time channel menu items in the XML hospitality list.
        /// For each, the selected value is passed with the channel map to a region-specific channel
        /// handler, whose "value,minor" result replaces the selected value. The original selection
        /// is split into major and minor parts, stored under special ids 2298/2299 (power-on) and
        /// 5071/5072 (time channel). Errors inside each split block are swallowed; other errors
        /// become TizenException "117".
        /// </summary>
        private void UpdateHospitalityData(TizenXMLConfiguration tizenXMLConfigColl)
        {
            try
            {
                ChannelFactory channelFactory = null;

                // Enum.Parse throws for a region name outside TizenConstant.Region, which ends the
                // step as error 117.
                TizenConstant.Region regionName = (TizenConstant.Region)Enum.Parse(typeof(TizenConstant.Region), TizenModelData.ModelRegion);

                // US, USA and KOR get ATSC channel handlers. The listed DVB regions and the
                // default case both get DVB handlers.
                switch (regionName)
                {
                    case TizenConstant.Region.US:
                    case TizenConstant.Region.USA:
                    case TizenConstant.Region.KOR:
                        channelFactory = new ChannelFactory(new ATSCChannels(), TizenModelData.ModelRegion);
                        break;
                    case TizenConstant.Region.EU:
                    case TizenConstant.Region.ASIA:
                    case TizenConstant.Region.ASIA_ATV:
                    case TizenConstant.Region.ASIA_DTV:
                    case TizenConstant.Region.MEA:
                    case TizenConstant.Region.TAIWAN:
                        channelFactory = new ChannelFactory(new DVBChannels(), TizenModelData.ModelRegion);
                        break;
                    default:
                        channelFactory = new ChannelFactory(new DVBChannels(), TizenModelData.ModelRegion);
                        break;
                }

                // Both power-on items are looked up by special id. Only the first match is passed
                // to the handler, though every matching value item is rewritten later.
                TizenHospitalityMenu powerOnChannel = tizenXMLConfigColl.Hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.PowerOnChannelValue).FirstOrDefault();
                TizenHospitalityMenu powerOnChannelType = tizenXMLConfigColl.Hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.PowerOnChannelType).FirstOrDefault();
                ChannelMap channelLineup = tizenXMLConfigColl.ChannelMap;

                string powerOnValue = string.Empty;
                string channelInstallationMenuValue = string.Empty;

                // Without both items and both selected values, powerOnValue stays empty and the
                // split below falls back to major 0 and minor 0.
                if (powerOnChannel != null && powerOnChannel.SelectedValue != null
                    && powerOnChannelType != null && powerOnChannelType.SelectedValue != null)
                {
                    // The original selection is kept here before the loop below overwrites it,
                    // because the major/minor split is taken from this original value.
                    channelInstallationMenuValue = powerOnChannel.SelectedValue;

                    // Type codes 0 to 5 choose the ATV, DTV, CATV, CDTV, IPTV or SDTV handler of
                    // the factory. Any other code falls back to ATV.
                    switch (powerOnChannelType.SelectedValue)
                    {
                        case "0":
                            IATV aTv = channelFactory.GetATV();
                            powerOnValue = aTv.SavePowerOnChannel(channelLineup, powerOnChannel.SelectedValue);
                            break;
                        case "1":
                            IDTV dTv = channelFactory.GetDTV();
                            powerOnValue = dTv.SavePowerOnChannel(channelLineup, powerOnChannel.SelectedValue);
                            break;
                        case "2":
                            ICATV caTv = channelFactory.GetCATV();
                            powerOnValue = caTv.SavePowerOnChannel(channelLineup, powerOnChannel.SelectedValue);
                            break;
                        case "3":
                            ICDTV cdTv = channelFactory.GetCDTV();
                            powerOnValue = cdTv.SavePowerOnChannel(channelLineup, powerOnChannel.SelectedValue);
                            break;
                        case "4":
                            IIPTV iPTV = channelFactory.GetIPTV();
                            powerOnValue = iPTV.SavePowerOnChannel(channelLineup, powerOnChannel.SelectedValue);
                            break;
                        case "5":
                            ISDTV sdTv = channelFactory.GetSDTV();
                            powerOnValue = sdTv.SavePowerOnChannel(channelLineup, powerOnChannel.SelectedValue);
                            break; ;
                        default:
                            IATV defaultATV = channelFactory.GetATV();
                            powerOnValue = defaultATV.SavePowerOnChannel(channelLineup, powerOnChannel.SelectedValue);
                            break;
                        }
                }

                    try
                    {
                        IEnumerable<TizenHospitalityMenu> tunerInstallationMenuCollection = tizenXMLConfigColl.Hospitality.ItemList.
                        Where(d => d.SpecialId == TizenConstant.PowerOnChannelValue);

                        // Every power-on value item gets the handler result up to its last comma.
                        // A non-empty result without a comma makes Substring throw, and the bare
                        // catch then skips the major/minor updates.
                        if (powerOnValue != string.Empty)
                        {
                            foreach (TizenHospitalityMenu tunerMenuItem in tunerInstallationMenuCollection)
                            {
                                tunerMenuItem.SelectedValue = powerOnValue.Substring(0, powerOnValue.LastIndexOf(","));
                            }
                        }

                        string tunerMenuVal = channelInstallationMenuValue;
                        string appMajor = "0";
                        string appMinor = "0";

                       
                        // The minor defaults to the text after the last comma of the handler
                        // result. With no comma, LastIndexOf gives -1 and the whole string is
                        // taken; an empty result gives an empty minor.
                        appMinor = powerOnValue.Substring(powerOnValue.LastIndexOf(",") + 1);

                        // Null, empty and "0" selections all normalize to "0", so the checks below
                        // always see text.
                        if (tunerMenuVal != null && tunerMenuVal != string.Empty && tunerMenuVal != "0")
                        {
                            //do nothing
                        }
                        else
                        {
                            tunerMenuVal = "0";
                        }



                        // Contains is tested first, so dash forms never reach Convert.ToInt16. A
                        // positive number such as 12 becomes the major and keeps the handler's
                        // minor. A value such as 7-2 splits at the last dash into major 7 and
                        // minor 2. A 0 resets both to 0. Non-numeric text without a dash, or a
                        // number outside the Int16 range, throws and is swallowed.
                        if (!tunerMenuVal.Contains("-") && Convert.ToInt16(tunerMenuVal) > 0)
                        {
                            appMajor = tunerMenuVal;
                        }
                        else if (tunerMenuVal.Contains("-"))
                        {
                            appMajor = tunerMenuVal.Substring(0, tunerMenuVal.LastIndexOf("-"));
                            appMinor = tunerMenuVal.Substring(tunerMenuVal.LastIndexOf("-") + 1);
                        }
                        else
                        {
                            appMajor = "0";
                            appMinor = "0";
                        }

                        // Major and minor are upserted. A new item is appended when none has
                        // special id 2298 or 2299; otherwise the first existing one is updated.
                        if (!tizenXMLConfigColl.Hospitality.ItemList.Any(d => d.SpecialId == 2298))
                        {
                            tizenXMLConfigColl.Hospitality.ItemList.Add(new TizenHospitalityMenu()
                            {
                                SpecialId = 2298,
                                SelectedValue = appMajor
                            });
                        }
                        else
                        {
                            TizenHospitalityMenu powerOnTunerMenuItem = tizenXMLConfigColl.Hospitality.ItemList.Where(d => d.SpecialId == 2298).FirstOrDefault();
                            if (powerOnTunerMenuItem!=null)
                            {
                                powerOnTunerMenuItem.SelectedValue = appMajor;
                            }
                        }

                        if (!tizenXMLConfigColl.Hospitality.ItemList.Any(d => d.SpecialId == 2299))
                        {
                            tizenXMLConfigColl.Hospitality.ItemList.Add(new TizenHospitalityMenu()
                            {
                                SpecialId = 2299,
                                SelectedValue = appMinor
                            });
                        }
                        else
                        {
                            TizenHospitalityMenu powerOnAppMinorMenuItem = tizenXMLConfigColl.Hospitality.ItemList.Where(d => d.SpecialId == 2299).FirstOrDefault();
                            if (powerOnAppMinorMenuItem != null)
                            {
                                powerOnAppMinorMenuItem.SelectedValue = appMinor;
                            }
                        }

                    }
                    catch
                    {
                        //do nothing
                    }

                    // The time channel block runs only when both the value item and the type item
                    // exist in the list.
                    if (tizenXMLConfigColl.Hospitality.ItemList.Any(d => d.SpecialId == TizenConstant.TimeChannelValue) &&
                        tizenXMLConfigColl.Hospitality.ItemList.Any(d => d.SpecialId == TizenConstant.TimeChannelType))
                    {
                        TizenHospitalityMenu timeChannel = tizenXMLConfigColl.Hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.TimeChannelValue).FirstOrDefault();

                        string dtPowerOnChannelVal = string.Empty;

                        TizenHospitalityMenu timeChannelType =
                            tizenXMLConfigColl.Hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.TimeChannelType).FirstOrDefault();

                        if (timeChannel != null && timeChannel.SelectedValue != null
                        && timeChannelType != null && timeChannelType.SelectedValue != null)
                        {
                            dtPowerOnChannelVal = tizenXMLConfigColl.Hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.TimeChannelValue).FirstOrDefault().SelectedValue;

                            // Time channel type codes 0, 1 and 2 select the DTV, CDTV and SDTV
                            // handlers. Other codes use DTV.
                            switch (timeChannelType.SelectedValue)
                            {
                                case "0":
                                    IDTV dTv = channelFactory.GetDTV();
                                    powerOnValue = dTv.SavePowerOnChannel(channelLineup, timeChannel.SelectedValue);
                                    break;
                                case "1":
                                    ICDTV cdTv = channelFactory.GetCDTV();
                                    powerOnValue = cdTv.SavePowerOnChannel(channelLineup, timeChannel.SelectedValue);
                                    break;
                                case "2":
                                    ISDTV sdTv = channelFactory.GetSDTV();
                                    powerOnValue = sdTv.SavePowerOnChannel(channelLineup, timeChannel.SelectedValue);
                                    break;
                                default:
                                    IDTV defaultDTV = channelFactory.GetDTV();
                                    powerOnValue = defaultDTV.SavePowerOnChannel(channelLineup, timeChannel.SelectedValue);
                                    break;
                            }
                        }
                        try
                        {
                            IEnumerable<TizenHospitalityMenu> powerOnAutoTunerModeMenuCollection = tizenXMLConfigColl.Hospitality.ItemList.
                            Where(d => d.SpecialId == TizenConstant.TimeChannelValue);

                            // This is the same comma split as in the power-on block, applied to
                            // every time channel value item.
                            if (powerOnValue != string.Empty)
                            {
                                foreach (TizenHospitalityMenu powerOnSelectedChannelItem in powerOnAutoTunerModeMenuCollection)
                                {
                                    powerOnSelectedChannelItem.SelectedValue = powerOnValue.Substring(0, powerOnValue.LastIndexOf(","));
                                }
                            }

                            string tunerMenuVal = dtPowerOnChannelVal;
                            string appMajor = "0";
                            string appMinor = "0";

                            appMinor = powerOnValue.Substring(powerOnValue.LastIndexOf(",") + 1);

                            if (tunerMenuVal != null && tunerMenuVal != string.Empty && tunerMenuVal != "0")
                            {
                                //do nothing
                            }
                            else
                            {
                                tunerMenuVal = "0";
                            }

                            // The major/minor split matches the power-on block; for example, 11-3
                            // yields major 11 and minor 3.
                            if (!tunerMenuVal.Contains("-") && Convert.ToInt16(tunerMenuVal) > 0)
                            {
                                appMajor = tunerMenuVal;
                            }
                            else if (tunerMenuVal.Contains("-"))
                            {
                                appMajor = tunerMenuVal.Substring(0, tunerMenuVal.LastIndexOf("-"));
                                appMinor = tunerMenuVal.Substring(tunerMenuVal.LastIndexOf("-") + 1);
                            }
                            else
                            {
                                appMajor = "0";
                                appMinor = "0";
                            }

                            // The results are upserted under special ids 5071 and 5072, appended
                            // when missing or written to the first match.
                            if (!tizenXMLConfigColl.Hospitality.ItemList.Any(d => d.SpecialId == 5071))
                            {
                                tizenXMLConfigColl.Hospitality.ItemList.Add(new TizenHospitalityMenu()
                                {
                                    SpecialId = 5071,
                                    SelectedValue = appMajor
                                });
                            }
                            else
                            {
                                TizenHospitalityMenu dtPowerOnTunerMenuItem = tizenXMLConfigColl.Hospitality.ItemList.Where(d => d.SpecialId == 5071).FirstOrDefault();
                                if (dtPowerOnTunerMenuItem != null)
                                {
                                    dtPowerOnTunerMenuItem.SelectedValue = appMajor;
                                }
                            }

                            if (!tizenXMLConfigColl.Hospitality.ItemList.Any(d => d.SpecialId == 5072))
                            {
                                tizenXMLConfigColl.Hospitality.ItemList.Add(new TizenHospitalityMenu()
                                {
                                    SpecialId = 5072,
                                    SelectedValue = appMinor
                                });
                            }
                            else
                            {
                                TizenHospitalityMenu dtPowerOnAppMinorMenuItem = tizenXMLConfigColl.Hospitality.ItemList.Where(d => d.SpecialId == 5072).FirstOrDefault();
                                if (dtPowerOnAppMinorMenuItem != null)
                                {
                                    dtPowerOnAppMinorMenuItem.SelectedValue = appMinor;
                                }
                            }

                        }
                        catch
                        {
                            //do nothing
                        }

                    }
                }
            catch (TizenException ex)
            {
                throw new TizenException("117," + ex.Message);
            }
            catch (Exception)
            {
                throw new TizenException("117");
            }
        }

        /// <summary>
        /// Merges the XML hospitality items into the list the parser reads from CloneOuputPath,
        /// then makes that merged list the XML's list. If parsing or merging throws, the assignment
        /// is skipped and the XML list is left as it was.
        /// </summary>
        private void UpdateHospitalityCollection(TizenXMLConfiguration tizenXMLConfigColl)
        {
            try
            {
                TizenFactoryCloneParser tizenFactoryClone = new TizenFactoryCloneParser();
                List<TizenHospitalityMenu> itemList = tizenFactoryClone.UpdateHospitlaityData(CloneOuputPath);

                if (itemList != null)
                {
                    // Sorting happens before the merge, so items appended from the XML stay after
                    // the sorted parsed items, in their XML order.
                    itemList.Sort((x, y) => x.SpecialId.CompareTo(y.SpecialId));
                }

                if (itemList != null && itemList.Count > 0)
                {
                    // An XML item whose SpecialId exists in the parsed list only overwrites that
                    // item's SelectedValue; unknown ids are appended. For example, parsed ids 1
                    // and 5 with XML ids 5 and 9 give 1, 5 (carrying the XML value) and 9.
                    foreach (var source in tizenXMLConfigColl.Hospitality.ItemList)
                    {
                        if (itemList.Any(d => d.SpecialId == source.SpecialId))
                        {
                            TizenHospitalityMenu destination = itemList.Where(d => d.SpecialId == source.SpecialId).FirstOrDefault();

                            if (destination != null)
                                destination.SelectedValue = source.SelectedValue;

                            continue;
                        }

                        itemList.Add(source);
                    }
                }

                // Whatever the parser produced replaces the XML list. A null result therefore
                // leaves ItemList null, and SaveHospitalityFiles then writes nothing.
                tizenXMLConfigColl.Hospitality.ItemList = itemList;
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Writes the hospitality list through TizenFactoryCloneSave for the current model into
        /// CloneOuputPath, but only when the list has items. Failures become TizenException "107".
        /// </summary>
        private void SaveHospitalityFiles(TizenXMLConfiguration tizenXMLConfigColl)
        {
            try
            {
                TizenFactoryCloneSave objTizenFactoryCloneSave = null;


                if (tizenXMLConfigColl.Hospitality != null && tizenXMLConfigColl.Hospitality.ItemList != null && tizenXMLConfigColl.Hospitality.ItemList.Count() > 0)
                {
                    objTizenFactoryCloneSave = new TizenFactoryCloneSave();
                    objTizenFactoryCloneSave.SaveTizenFactoryService(tizenXMLConfigColl.Hospitality, TizenModelData, CloneOuputPath);
                }
            }
            catch (TizenException ex)
            {
                throw new TizenException("107," + ex.Message);
            }
            catch (Exception)
            {
                throw new TizenException("107");
            }
        }

        /// <summary>
        /// Stores the XML channel map in the database at ChannelMapFilePath, choosing the ATSC or
        /// DVB saver by the model standard. With no channel map, nothing is written. Failures
        /// become TizenException "108".
        /// </summary>
        private void SaveChannelFiles(TizenXMLConfiguration tizenXMLConfigColl)
        {
            try
            {
                string connectionString = "Data Source=" + ChannelMapFilePath;
                ISaveChannel saveChannel = null;

                if (tizenXMLConfigColl.ChannelMap != null)
                {
                    if (TizenModelData.Modelstandard == "ATSC")
                    {
                        saveChannel = new SaveATSCChannelFiles();
                        // Each saver is set up with the model data and the connection string
                        // before SaveToTable writes the map.
                        saveChannel.CreateFactory(TizenModelData, connectionString);
                        saveChannel.SaveToTable(tizenXMLConfigColl.ChannelMap);
                    }
                    else
                    {
                        saveChannel = new SaveDVBChannelFiles();
                        saveChannel.CreateFactory(TizenModelData, connectionString);
                        saveChannel.SaveToTable(tizenXMLConfigColl.ChannelMap);
                    }
                }
            }
            catch (TizenException ex)
            {
                throw new TizenException("108," + ex.Message);
            }
            catch (Exception)
            {
                throw new TizenException("108");
            }
        }

        /// <summary>
        /// Replaces the value of the Vconf.json entry whose key contains reach_ipsetting with the
        /// object {"string": serverIPSetting}, leaving other entries as they are. Any failure, such
        /// as a missing file or JSON that is not an object of objects, is swallowed.
        /// </summary>
        private void SaveIPSettings(string serverIPSetting)
        {
            try
            {
                string vconfFilepath = CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.OsPath("\\Clone" + "\\vconf" + "\\Vconf.json");

                string jsonString = string.Empty;

                using (StreamReader file = new StreamReader(vconfFilepath))
                {
                    string json = file.ReadToEnd();
                    Dictionary<string, Dictionary<string, object>> _dictObj = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(json);
                    string keyReachIPSetting = string.Empty;
                    // When several keys contain the text, the last one enumerated is the one
                    // replaced.
                    foreach (var entry in _dictObj)
                    {

                        if (entry.Key.Contains("reach_ipsetting"))
                        {
                            keyReachIPSetting = entry.Key;
                        }
                    }

                    // Removing and re-adding the entry drops any other fields it held; the key
                    // text itself is kept.
                    _dictObj.Remove(keyReachIPSetting);
                    var jsonContent = new Dictionary<string, object>();
                    jsonContent.Add("string", serverIPSetting);
                    _dictObj.Add(keyReachIPSetting, jsonContent);
                    jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(_dictObj, Newtonsoft.Json.Formatting.Indented);
                }
                // The file is rewritten only after the using block has closed the reader on the
                // same path.
                if (jsonString != string.Empty)
                {
                    System.IO.File.WriteAllText(vconfFilepath, jsonString);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Follows the same read-replace-write cycle as SaveIPSettings, for the entry whose key
        /// contains hms_serverurl. Errors are swallowed here too.
        /// </summary>
        private void SaveHMSSettings(string serverHMSSetting)
        {
            try
            {
                string vconfFilepath = CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.OsPath("\\Clone" + "\\vconf" + "\\Vconf.json");

                string jsonString = string.Empty;

                using (StreamReader file = new StreamReader(vconfFilepath))
                {
                    string json = file.ReadToEnd();
                    Dictionary<string, Dictionary<string, object>> _dictObj = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(json);
                    string keyHMSSetting = string.Empty;
                    foreach (var entry in _dictObj)
                    {

                        if (entry.Key.Contains("hms_serverurl"))
                        {
                            keyHMSSetting = entry.Key;
                        }
                    }

                    _dictObj.Remove(keyHMSSetting);
                    var jsonContent = new Dictionary<string, object>();
                    jsonContent.Add("string", serverHMSSetting);
                    _dictObj.Add(keyHMSSetting, jsonContent);
                    jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(_dictObj, Newtonsoft.Json.Formatting.Indented);
                }
                if (jsonString != string.Empty)
                {
                    System.IO.File.WriteAllText(vconfFilepath, jsonString);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds a DRM JSON string from the XML DRM scheme and IP and stores it in the IPPort
        /// field of every digital IPTV channel of the ATSC or DVB channel map, chosen by the model
        /// standard. DRM, Scheme and IP must all be present; otherwise nothing changes. Any
        /// exception, for example from a missing channel map branch, is swallowed.
        /// </summary>
        private void SaveDRMValueInIPTVChannels(TizenXMLConfiguration tizenXMLConfigColl)
        {
            try
            {
                if (tizenXMLConfigColl.DRM != null && tizenXMLConfigColl.DRM.Scheme != null && tizenXMLConfigColl.DRM.IP != null)
                {
                    string drmValue = "";
                    // Double quotes become spaces and outer spaces are trimmed, so a quoted "LYNK"
                    // becomes LYNK. The cleaned values are written back to the XML object.
                    tizenXMLConfigColl.DRM.Scheme = tizenXMLConfigColl.DRM.Scheme.Replace('"', ' ').Trim();
                    tizenXMLConfigColl.DRM.IP = tizenXMLConfigColl.DRM.IP.Replace('"', ' ').Trim();

                    if (tizenXMLConfigColl.DRM.Scheme == "VERIMATRIX")
                    {
                        if (tizenXMLConfigColl.DRM.CompanyName != null) tizenXMLConfigColl.DRM.CompanyName = tizenXMLConfigColl.DRM.CompanyName.Replace('"', ' ').Trim();
                        // The placeholders cname and ipname in the template are replaced. A null
                        // CompanyName makes string.Replace remove the cname placeholder, leaving
                        // CompanyName empty.
                        drmValue = "{\"drm\":\"VERIMATRIX\",\"ClientType\":\"iptv\",\"verimatrixInfo\":{\"CompanyName\":\"cname\",\"IPTV\":\"ipname\",\"Web\":\"\"}}".Replace("cname", tizenXMLConfigColl.DRM.CompanyName).Replace("ipname", tizenXMLConfigColl.DRM.IP);
                    }
                    else if(tizenXMLConfigColl.DRM.Scheme == "PROIDIOM")
                    {
                        // The PROIDIOM and LYNK templates carry only the IP, as ForensicData and
                        // LYNKServer respectively.
                        drmValue = "{\"drm\":\"PROIDIOM\",\"proidiomInfo\":{\"ForensicData\":\"ipname\"}}".Replace("ipname", tizenXMLConfigColl.DRM.IP);
                    }
                    else if (tizenXMLConfigColl.DRM.Scheme == "LYNK")
                    {
                        drmValue = "{\"drm\":\"LYNK\",\"lynkInfo\":{\"type\":\"1\",\"LYNKServer\":\"ipname\"}}".Replace("ipname", tizenXMLConfigColl.DRM.IP);
                    }

                    // A scheme other than the three known ones leaves drmValue empty, and that
                    // empty string is still written to each channel.
                    string dvbDrmValue = drmValue;
                    if (TizenModelData.Modelstandard == "ATSC")
                    {
                        // Only the digital IPTV list is touched. A null list is skipped, while a
                        // null parent object on the path throws and is swallowed.
                        if (tizenXMLConfigColl.ChannelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel != null && tizenXMLConfigColl.ChannelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel.Count() > 0)
                        {
                            foreach (TizenATSCIPTV iptvItem in tizenXMLConfigColl.ChannelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel)
                            {
                                iptvItem.IPPort = dvbDrmValue;
                            }
                        }
                    }
                    else
                    {
                        if (tizenXMLConfigColl.ChannelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel != null && tizenXMLConfigColl.ChannelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel.Count() > 0)
                        {
                            foreach (TizenDVBIPTV iptvItem in tizenXMLConfigColl.ChannelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel)
                            {
                                iptvItem.IPPort = dvbDrmValue;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Copies the file named by Logo to a logo target path under the model's clone output,
        /// overwriting any earlier copy. The Logo folder is created first, even when the source
        /// file is missing. A missing source is skipped silently, and other errors are swallowed.
        /// </summary>
        private void SaveLogo(TizenXMLConfiguration tizenXMLConfigColl)
        {
            try
            {
                if (tizenXMLConfigColl.Logo != null && tizenXMLConfigColl.Logo !=string.Empty)
                {
                    // The output root is CloneOuputPath, a separator, the model software name and
                    // TizenConstant.Clone.
                    string dynamicCloneOutPutPath = CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.Clone;

                    if(!Directory.Exists(dynamicCloneOutPutPath + TizenConstant.OsPath(@"\Logo")))
                    {
                        Directory.CreateDirectory(dynamicCloneOutPutPath + TizenConstant.OsPath(@"\Logo"));
                    }

                    if (File.Exists(tizenXMLConfigColl.Logo))
                    {
                        File.Copy(tizenXMLConfigColl.Logo, dynamicCloneOutPutPath + TizenConstant.SamsungLogo, true);
                    }

                }
            }
            catch
            {
                //do nothing
            }
        }
    }
}
