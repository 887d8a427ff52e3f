/*
 * Builds a clone-export XML for a hotel TV model from a clone input folder. Execute drives the
 * whole run: LoadHospitalityData first fills the inherited TizenModelData and the sorted
 * hospitality menu items, and every later step reads that shared model data, so it must run first.
 * Channels are loaded from a database chosen by broadcast standard, and the first IPTV channel
 * with an IP/port string supplies the DRM values. The power-on and time channel menu values are
 * then rewritten through converters chosen by region, and two server settings are read from
 * Vconf.json. Everything is handed to one GenerateXML instance, which serializes it to
 * CloneOuputPath.
 */
using HotelBackend.Tizen.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HotelBackend.Tizen2018.BLL
{
    #region  LoadCloneClass
    /// <summary>
    /// Clone loader for the 2018 model line; the input and output paths come from the base class as
    /// CloneInputPath and CloneOuputPath.
    /// </summary>
    public class LoadTizenClone2018 : TizenClone
    {
        /// <summary>
        /// Collects every loaded part during Execute and writes the XML at the end; it is created
        /// once per loader in the constructor.
        /// </summary>
        private GenerateXML generateXML = null;


        public LoadTizenClone2018(string inputPath, string outputPath) : base(inputPath, outputPath)
        {
            generateXML = new GenerateXML();
        }
        /// <summary>
        /// Returns 0 when the XML was written and -1 on any failure. A TizenException prints its
        /// own message, and any other exception prints the generic TIZ101 code instead.
        /// </summary>
        public override int Execute()
        {
            int iRet = 0;
            #region LoadHospitalityData

            Hospitality hospitality = null;
            Information loadInfomation = null;
            try
            {
                // This step must come first, because it assigns TizenModelData, which
                // LoadXMLInformation, LoadChannelFiles, LoadDRMValue, UpdateHospitality and both
                // Vconf readers dereference.
                hospitality = LoadHospitalityData();

                loadInfomation = LoadXMLInformation();

                ChannelMap channelMap = LoadChannelFiles();
                TizenDRM tizenDRM = LoadDRMValue(channelMap);
                // Runs after the channel map is loaded, because the power-on and time channel
                // numbers are converted against that map.
                UpdateHospitality(hospitality, channelMap);

                // All properties are set before SerializeToXML is called; the two Vconf settings
                // are empty strings when they could not be read.
                generateXML.OutPutPath = CloneOuputPath;
                generateXML.XMLInformation = loadInfomation;
                generateXML.XMLHospitality = hospitality;
                generateXML.XMLChannelMap = channelMap;
                generateXML.xmlTizenDRM = tizenDRM;
                string vconfValue = GetServerSetting();
                generateXML.XMLServerIPSetting = vconfValue;

                string hmsVconfValue = GetHMSServerSetting();
                generateXML.XMLServerHMSSetting = hmsVconfValue;
                generateXML.SerializeToXML();
            }
            catch (TizenException exe)
            {
                iRet = -1;
                Console.WriteLine(exe.Message);
            }
            catch (Exception)
            {
                iRet = -1;
                Console.WriteLine(TizenConstant.TizenCloneException.TIZ101);
            }
            #endregion
            return iRet;
        }



        /// <summary>
        /// Returns an empty Hospitality, with ItemList left unassigned, when the parser yields no
        /// model data or the configuration reader returns null. A TizenException passes through
        /// unchanged, and any other failure is rethrown as TIZ102.
        /// </summary>
        private Hospitality LoadHospitalityData()
        {
            Hospitality hospitality = new Hospitality();
            try
            {
                TizenModelData = new TizenModelInformation();
                TizenFactoryCloneParser objTizenCloneFactoryParser = new TizenFactoryCloneParser();
                // Replaces the placeholder instance created just above with the parser's result,
                // which the null check below tests.
                TizenModelData = objTizenCloneFactoryParser.UpdateModelInformation(CloneInputPath);

                if (TizenModelData != null)
                {
                    List<TizenHospitalityMenu> HospitalityList = objTizenCloneFactoryParser.UpdateHospitlaityData(CloneInputPath);
                    TizenHospitalityConfigurationParser hospitalityConfig = new TizenHospitalityConfigurationParser(TizenModelData, HospitalityList, CloneInputPath);
                    List<TizenHospitalityMenu> objHospitalityList = hospitalityConfig.ReadTizenHospitalityConfig();

                    if (objHospitalityList != null)
                    {
                        // Sorts the items by SpecialId, ascending, before they are stored for
                        // serialization.
                        objHospitalityList.Sort((x, y) => x.SpecialId.CompareTo(y.SpecialId));
                        hospitality.ItemList = objHospitalityList;
                    }
                }
            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(TizenConstant.TizenCloneException.TIZ102.ToString());
            }
            return hospitality;
        }
        /// <summary>
        /// Copies five fields of TizenModelData and marks the output as Tizen with the constant
        /// "Yes". If TizenModelData is null, the resulting exception is reported as TIZ103.
        /// </summary>
        private Information LoadXMLInformation()
        {

            Information loadInfomation = new Information();

            try
            {
                const string Yes_Tizen = "Yes";
                loadInfomation.Year = TizenModelData.ModelYear;
                loadInfomation.Region = TizenModelData.ModelRegion;
                loadInfomation.Model = TizenModelData.ModelName;
                loadInfomation.SWName = TizenModelData.ModelSoftWareName;
                loadInfomation.LocalSet = TizenModelData.ModelLocalSet;
                loadInfomation.Tizen = Yes_Tizen;
            }
            catch
            {
                throw new TizenException(TizenConstant.TizenCloneException.TIZ103.ToString());
            }
            return loadInfomation;
        }

        /// <summary>
        /// Finds tvs-chms.zip anywhere under the input folder and points a connection string at the
        /// sibling folder tvs-chms. It then unpacks the service database and fills a ChannelMap
        /// with the ATSC loader or, for any other standard, the DVB loader.
        /// </summary>
        private ChannelMap LoadChannelFiles()
        {

            string[] AllFiles;
            string search_filename = "\\Clone\\tvs-chms\\tvs-chms.zip";
            string folderPath = "\\Clone\\tvs-chms\\tvs-chms";
            // Keeps only the text after the last backslash, so the zip name becomes "tvs-chms.zip"
            // and the folder name becomes "tvs-chms".
            search_filename = search_filename.Substring(search_filename.LastIndexOf(@"\") + 1);
            folderPath = folderPath.Substring(folderPath.LastIndexOf(@"\") + 1);
            AllFiles = System.IO.Directory.GetFiles(CloneInputPath, "*", System.IO.SearchOption.AllDirectories);
            // Compares only each file's name after its last TizenConstant.BackSlash, so the first
            // file named tvs-chms.zip in any subfolder matches.
            var zipFile = AllFiles.Where(d => d.ToString().Substring(d.LastIndexOf(TizenConstant.BackSlash) + 1) == search_filename).FirstOrDefault();
            string sDatbasePath = string.Empty;
            string connectionString = string.Empty;

            // When no zip is found, the connection string stays empty and is still passed to the
            // factory.
            if (zipFile != null)
            {
                // Replaces the zip's file name with the folder name; for example, a zip at
                // X\a\tvs-chms.zip gives the database folder X\a\tvs-chms, to which
                // TizenConstant.HotelDataBase is appended.
                sDatbasePath = zipFile.Substring(0, zipFile.LastIndexOf(TizenConstant.BackSlash) + 1) + folderPath;
                connectionString = @"Data Source=" + sDatbasePath + TizenConstant.HotelDataBase;
            }
            ILoadChannel objChannelFactory = null;

            ChannelMap channelMap = null;

            try
            {
                // Unpacking happens inside the try block, so an error here is reported as TIZ104
                // like a loading error.
                UnZipServiceDatabase(CloneInputPath);

                // Only the exact string "ATSC" selects the ATSC loader; every other value,
                // including null, uses the DVB loader.
                if (TizenModelData.Modelstandard == "ATSC")
                {
                    objChannelFactory = new LoadATSCChannelFiles();
                    objChannelFactory.CreateFactory(TizenModelData, connectionString);
                    channelMap = objChannelFactory.FillCollection();
                }
                else
                {
                    objChannelFactory = new LoadDVBChannelFiles();
                    objChannelFactory.CreateFactory(TizenModelData, connectionString);
                    channelMap = objChannelFactory.FillCollection();
                }

            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(TizenConstant.TizenCloneException.TIZ104.ToString());
            }

            return channelMap;

        }
        /// <summary>
        /// Replaces the stored power-on and time channel menu values with the strings that the
        /// channel converters return for them, using the loaded channel map. Any failure, including
        /// a region that cannot be parsed or a non-numeric selected value, is rethrown as TIZ117,
        /// with the inner message appended when it was a TizenException.
        /// </summary>
        private void UpdateHospitality(Hospitality hospitality, ChannelMap channelMap)
        {

            try
            {
                ChannelFactory channelFactory = null;
                // Enum.Parse is case-sensitive and throws on any region name that is not a member,
                // which ends up as TIZ117.
                TizenConstant.Region regionVal = (TizenConstant.Region)Enum.Parse(typeof(TizenConstant.Region), TizenModelData.ModelRegion);
                // Only US, USA and KOR use ATSC converters; every other region, listed or not,
                // gets DVB converters.
                switch (regionVal)
                {
                    case TizenConstant.Region.US:
                    case TizenConstant.Region.USA:
                    case TizenConstant.Region.KOR:
                        channelFactory = new ChannelFactory(new ATSCChannels(), TizenModelData.ModelRegion);
                        break;
                    case TizenConstant.Region.EU:
                    case TizenConstant.Region.ED_DTV:
                        channelFactory = new ChannelFactory(new DVBChannels(), TizenModelData.ModelRegion);
                        break;
                    case TizenConstant.Region.ASIA:
                    case TizenConstant.Region.ASIA_ATV:
                    case TizenConstant.Region.ASIA_DTV:
                    case TizenConstant.Region.MEA:
                    case TizenConstant.Region.TAIWAN:
                    case TizenConstant.Region.CHI:
                    case TizenConstant.Region.INDIA_DTV:
                        channelFactory = new ChannelFactory(new DVBChannels(), TizenModelData.ModelRegion);
                        break;
                    default:
                        channelFactory = new ChannelFactory(new DVBChannels(), TizenModelData.ModelRegion);
                        break;
                }


                // The first item with the power-on value id holds the channel number, and the
                // first item with the power-on type id holds the source type code.
                TizenHospitalityMenu powerOnChannelItem = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.PowerOnChannelValue).FirstOrDefault();
                TizenHospitalityMenu powerOnChannelType = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.PowerOnChannelType).FirstOrDefault();
                string powerOnChannel = string.Empty;
                // Conversion runs only when both items exist and both have a selected value;
                // otherwise powerOnChannel stays empty.
                if (powerOnChannelItem != null && powerOnChannelItem.SelectedValue != null && powerOnChannelType != null && powerOnChannelType.SelectedValue != null)
                {
                    // Type codes map "0" ATV, "1" DTV, "2" CATV, "3" CDTV, "4" IPTV, "5" SDTV, and
                    // any other code falls back to ATV. For example, type "1" with value "12"
                    // passes 12 to the DTV converter.
                    switch (powerOnChannelType.SelectedValue)
                    {
                        case "0":
                            //Converting ATV
                            IATV objATV = channelFactory.GetATV();
                            powerOnChannel = objATV.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannelItem.SelectedValue));
                            break;
                        case "1":
                            //Converting DTV
                            IDTV objDTV = channelFactory.GetDTV();
                            powerOnChannel = objDTV.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannelItem.SelectedValue));
                            break;
                        case "2":
                            //Converting CATV
                            ICATV objCATV = channelFactory.GetCATV();
                            powerOnChannel = objCATV.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannelItem.SelectedValue));
                            break;
                        case "3":
                            //Converting CDTV
                            ICDTV objCDTV = channelFactory.GetCDTV();
                            powerOnChannel = objCDTV.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannelItem.SelectedValue));
                            break;
                        case "4":
                            //Converting IPTV
                            IIPTV objIPTV = channelFactory.GetIPTV();
                            powerOnChannel = objIPTV.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannelItem.SelectedValue));
                            break;
                        case "5":
                            //Converting SDTV
                            ISDTV objSDTV = channelFactory.GetSDTV();
                            powerOnChannel = objSDTV.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannelItem.SelectedValue));
                            break;
                        default:
                            IATV objDefaultATV = channelFactory.GetATV();
                            powerOnChannel = objDefaultATV.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannelItem.SelectedValue));
                            break;
                    }
                }

                // This loop runs even when the conversion above was skipped, so in that case every
                // power-on value item is set to the empty string.
                IEnumerable<TizenHospitalityMenu> powerOnChannelItems = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.PowerOnChannelValue);

                foreach (var hospitalityItem in powerOnChannelItems)
                {
                    hospitalityItem.SelectedValue = powerOnChannel;
                }


                TizenHospitalityMenu timeChannelItem = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.TimeChannelValue).FirstOrDefault();
                TizenHospitalityMenu timeChannelType = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.TimeChannelType).FirstOrDefault();
                // Unlike the power-on block, the write-back stays inside this check, so the time
                // channel items keep their values when either item or value is missing.
                if (timeChannelItem != null && timeChannelItem.SelectedValue != null && timeChannelType != null && timeChannelType.SelectedValue != null)
                {
                    string timeChannelNo = string.Empty;
                    // The time channel type codes differ from the power-on ones: "0" DTV, "1"
                    // CDTV, "2" SDTV, and any other code uses DTV. The power-on loader of each
                    // converter is reused for the lookup.
                    switch (timeChannelType.SelectedValue)
                    {
                        case "0":
                            //Converting DTV
                            IDTV objDTV = channelFactory.GetDTV();
                            timeChannelNo = objDTV.LoadPowerOnChannel(channelMap, Convert.ToInt32(timeChannelItem.SelectedValue));
                            break;
                        case "1":
                            //Converting CDTV
                            ICDTV objCDTV = channelFactory.GetCDTV();
                            timeChannelNo = objCDTV.LoadPowerOnChannel(channelMap, Convert.ToInt32(timeChannelItem.SelectedValue));
                            break;
                        case "2":
                            //Converting SDTV
                            ISDTV objSDTV = channelFactory.GetSDTV();
                            timeChannelNo = objSDTV.LoadPowerOnChannel(channelMap, Convert.ToInt32(timeChannelItem.SelectedValue));
                            break;
                        default:
                            IDTV objDefaultDTV = channelFactory.GetDTV();
                            timeChannelNo = objDefaultDTV.LoadPowerOnChannel(channelMap, Convert.ToInt32(timeChannelItem.SelectedValue));
                            break;
                    }

                    // Every item that shares the time channel value id receives the same converted
                    // number, not only the first match.
                    IEnumerable<TizenHospitalityMenu> timeChannelItems = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.TimeChannelValue);

                    foreach (var hospitalityItem in timeChannelItems)
                    {
                        hospitalityItem.SelectedValue = timeChannelNo;
                    }
                }
            }
            catch (TizenException exe)
            {
                throw new TizenException(TizenConstant.TizenCloneException.TIZ117 + "," + exe.Message);
            }
            catch (Exception)
            {
                throw new TizenException(TizenConstant.TizenCloneException.TIZ117.ToString());
            }
        }


        /// <summary>
        /// Returns the reach IP setting from the model's Vconf.json, or an empty string when the
        /// file cannot be read or parsed.
        /// </summary>
        private string GetServerSetting()
        {
            string dataValue = string.Empty;
            try
            {
                // The path is the input folder, a backslash, the model software name, and then the
                // Vconf path passed through TizenConstant.OsPath.
                string vconfpath = CloneInputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.OsPath("\\Clone\\vconf\\Vconf.json");
                string jsonValue = string.Empty;
                using (StreamReader r = new StreamReader(vconfpath))
                {
                    string json = r.ReadToEnd();
                    // The JSON must be an object whose members are themselves objects; any other
                    // shape throws, which the empty catch turns into an empty result.
                    Dictionary<string, Dictionary<string, object>> item = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(json);
                    string key = string.Empty;
                    foreach (var pair in item)
                    {
                        // Matching is by substring, so every top-level key containing
                        // "reach_ipsetting" is visited, and a later match overwrites an earlier
                        // one.
                        if (pair.Key.Contains("reach_ipsetting"))
                        {
                            key = pair.Key;
                            Dictionary<string, object> value = pair.Value;
                            if (value != null)
                            {
                                foreach (KeyValuePair<string, object> t_pair in value)
                                {
                                    // Each inner value overwrites the previous one, so the result
                                    // is the last inner member's value; for example,
                                    // {"a":1,"b":"x"} yields "x". A null inner value throws here,
                                    // and the value assigned before it is returned.
                                    dataValue = t_pair.Value.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            return dataValue;
        }

        /// <summary>
        /// Same reading logic as GetServerSetting, but it returns the last inner value of the last
        /// top-level key containing "hms_serverurl", or an empty string.
        /// </summary>
        private string GetHMSServerSetting()
        {
            string dataValue = string.Empty;
            try
            {
                string vconfpath = CloneInputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.OsPath("\\Clone\\vconf\\Vconf.json");
                string jsonValue = string.Empty;
                using (StreamReader r = new StreamReader(vconfpath))
                {
                    string json = r.ReadToEnd();
                    Dictionary<string, Dictionary<string, object>> item = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(json);
                    string key = string.Empty;
                    foreach (var pair in item)
                    {
                        if (pair.Key.Contains("hms_serverurl"))
                        {
                            key = pair.Key;
                            Dictionary<string, object> value = pair.Value;
                            if (value != null)
                            {
                                foreach (KeyValuePair<string, object> t_pair in value)
                                {
                                    dataValue = t_pair.Value.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            return dataValue;
        }
        /// <summary>
        /// Builds the DRM settings from the first digital IPTV channel whose IPPort is not empty,
        /// using the ATSC or DVB branch of the map by model standard. Any exception is swallowed,
        /// and the object is returned as far as it was filled; when no such channel exists, a new
        /// TizenDRM with its default values is returned.
        /// </summary>
        private TizenDRM LoadDRMValue(ChannelMap channelMap)
        {
            TizenDRM objTizenDRM = null;
            string iPPortValue = string.Empty;
            string[] arr = null;

            try
            {
                objTizenDRM = new TizenDRM();
                if (TizenModelData.Modelstandard == "ATSC")
                {
                    if (channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel != null && channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel.Count() > 0)
                    {
                        // Stops at the first channel with a non-empty IPPort, so later channels
                        // never affect the DRM values.
                        for (int i = 0; i < channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel.Count(); i++)
                        {
                            if (channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel[i].IPPort != string.Empty)
                            {
                                iPPortValue = channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel[i].IPPort;
                                break;
                            }
                        }

                        if (iPPortValue == string.Empty) return objTizenDRM;

                        string value = string.Empty;
                        objTizenDRM.CompanyName = string.Empty;

                        // The IPPort text is treated as comma-separated "key":"value" pairs.
                        arr = iPPortValue.Split(',');

                        // Takes the text after the first colon of the first pair and strips its
                        // quotes; for example, "k":"LYNK" gives LYNK.
                        string spc = arr[0].Split(':')[1].Replace("\"", string.Empty);
                        if (spc == "PROIDIOM" || spc == "LYNK")
                        {
                            // For the first two scheme names, the last quoted value of the last
                            // pair becomes the IP. For example, "p":"5000"} splits on quotes into
                            // five pieces, and the second-to-last piece is 5000.
                            string[] arrPort = arr[arr.Length - 1].Split('"');
                            value = arrPort[arrPort.Length - 2];
                        }
                        else if (spc == "VERIMATRIX")
                        {
                            // For this scheme the IP comes from the fourth pair's last quoted
                            // value. CompanyName is the third pair's text after its last colon,
                            // with its quotes kept, so an IPPort with fewer than four pairs throws
                            // and returns a partly filled object.
                            string[] arrPort1 = arr[3].Split('"');
                            value = arrPort1[arrPort1.Length - 2];

                            arrPort1 = arr[2].Split(':');
                            objTizenDRM.CompanyName = arrPort1[arrPort1.Length - 1];
                        }
                        // IP and Scheme are stored wrapped in double quotes; an unrecognized
                        // scheme leaves the value empty, so the IP becomes a pair of quotes.
                        value = "\"" + value + "\"";
                        objTizenDRM.IP = value;
                        spc = "\"" + spc + "\"";
                        objTizenDRM.Scheme = spc;
                    }
                }
                else
                {
                    // Same parsing as the ATSC branch, applied to the DVB digital IPTV channel
                    // list.
                    if (channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel != null && channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel.Count() > 0)
                    {
                        for (int i = 0; i < channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel.Count(); i++)
                        {
                            if (channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel[i].IPPort != string.Empty)
                            {
                                iPPortValue = channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel[i].IPPort;
                                break;
                            }
                        }
                        if (iPPortValue == string.Empty) return objTizenDRM;
                        arr = iPPortValue.Split(',');

                        string value = string.Empty;
                        objTizenDRM.CompanyName = string.Empty;
                        string spc = arr[0].Split(':')[1].Replace("\"", string.Empty);
                        if (spc == "PROIDIOM" || spc == "LYNK")
                        {
                            string[] arrPort = arr[arr.Length - 1].Split('"');
                            value = arrPort[arrPort.Length - 2];
                        }
                        else if (spc == "VERIMATRIX")
                        {
                            string[] arrPort1 = arr[3].Split('"');
                            value = arrPort1[arrPort1.Length - 2];

                            arrPort1 = arr[2].Split(':');
                            objTizenDRM.CompanyName = arrPort1[arrPort1.Length - 1];
                        }
                        value = "\"" + value + "\"";
                        objTizenDRM.IP = value;
                        spc = "\"" + spc + "\"";
                        objTizenDRM.Scheme = spc;
                    }
                }
            }
            catch
            {

            }
            return objTizenDRM;
        }
    }
    #endregion
}
