/*
 * Converts a clone input folder into Tizen XML output. It reads model and hospitality menu data,
 * loads the channel map from the service database, takes DRM settings from the first IPTV channel
 * that carries an IP/port string, rewrites power-on and time channel menu values into channel
 * numbers, and reads two server settings from a JSON file. Everything is then handed to a
 * GenerateXML instance for serialization. Execute fixes the order because LoadHospitalityData
 * fills the inherited TizenModelData that every later step reads. Step failures are raised as
 * TizenException with a numeric code message; Execute prints it and returns -1, or returns 0 on
 * success.
 */
namespace HotelBackend.Tizen.BLL
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Newtonsoft.Json;
    using Tizen.Entity;

    /// <summary>
    /// HTB to Tizen Migration Class
    /// </summary>
    public class LoadTizenClone : TizenClone
    {
        /// <summary>
        /// Serialize Class Object
        /// </summary>
        private GenerateXML generateXML = null;

        /// <summary>
        /// Initializes a new instance of the LoadTizenClone class
        /// </summary>
        /// <param name="inputPath">input path of the clone file</param>
        /// <param name="outputPath">output path of the clone file</param>
        public LoadTizenClone(string inputPath, string outputPath)
            : base(inputPath, outputPath)
        {
            // One writer per instance; Execute assigns all of its parts before calling
            // SerializeToXML.
            this.generateXML = new GenerateXML();
        }

        /// <summary>
        /// This method is used to excute the process
        /// </summary>
        /// <returns>returns the excution success or failure</returns>
        public override int Execute()
        {
            // 0 means success; each caught failure sets -1, and the cause appears only as a code
            // on the console.
            int result = 0;
            try
            {
                // Must run first: it assigns TizenModelData, which LoadXMLInformation,
                // LoadChannelFiles, LoadDRMValue, UpdateHospitality and both server lookups read.
                var hospitalityData = this.LoadHospitalityData();
                var information = this.LoadXMLInformation();
                var channelMap = this.LoadChannelFiles();
                // Needs the channel map just loaded, because the DRM details come from its IPTV
                // digital channel entries.
                var tizenDRM = this.LoadDRMValue(channelMap);

                // Mutates the menu items inside hospitalityData in place, replacing power-on and
                // time channel selections with numbers resolved from channelMap, so it must run
                // before serialization.
                this.UpdateHospitality(hospitalityData, channelMap);

                this.generateXML.OutPutPath = this.CloneOuputPath;
                this.generateXML.XMLInformation = information;
                this.generateXML.XMLHospitality = hospitalityData;

                this.generateXML.XMLChannelMap = channelMap;
                this.generateXML.xmlTizenDRM = tizenDRM;

                // Both server lookups swallow their own errors and yield an empty string, so a
                // missing or malformed settings file does not fail the run.
                var Serverip = this.GetServerSetting();
                this.generateXML.XMLServerIPSetting = Serverip;

                var Serverip1 = this.GetHMSServerSetting();
                this.generateXML.XMLServerHMSSetting = Serverip1;
                // Reached only if every step above succeeded; any earlier exception skips writing
                // the output.
                this.generateXML.SerializeToXML();
            }
            catch (TizenException e)
            {
                // The message is the numeric code string set by the failing step, possibly
                // followed by an inner code after a comma.
                result = -1;
                Console.WriteLine(e.Message);
            }
            catch (Exception)
            {
                result = -1;
                // Exceptions not already wrapped, such as a directory error from the file scan in
                // LoadChannelFiles, print only the generic unknown-error code.
                Console.WriteLine(((int)TizenExceptionCode.UnkownError).ToString());
            }

            return result;
        }

        /// <summary>
        /// Load the Hospitality Menu details
        /// </summary>
        /// <returns>returns hospitality object with hospitality details by reading the from html page customization file</returns>
        private Hospitality LoadHospitalityData()
        {
            Hospitality resultValue = new Hospitality();
            try
            {
                // Placeholder instance; it is replaced by the parser's result two lines below.
                this.TizenModelData = new TizenModelInformation();
                TizenFactoryCloneParser tizenFactoryCloneParser = new TizenFactoryCloneParser();

                // Get Tizen Customization Data
                this.TizenModelData = tizenFactoryCloneParser.UpdateModelInformation(this.CloneInputPath);

                // The menu as found in the input's customization files; the configuration parser
                // below combines it with the model data.
                var htmlHospitalityMenu = tizenFactoryCloneParser.UpdateHospitlaityData(this.CloneInputPath);

                // Get Information
                TizenHospitalityConfigurationParser tizenHospitalityConfigurationParser = new TizenHospitalityConfigurationParser(this.TizenModelData, htmlHospitalityMenu, this.CloneInputPath);
                List<TizenHospitalityMenu> hospitalityMenu = tizenHospitalityConfigurationParser.ReadTizenHospitalityConfig();

                // Orders items by SpecialId ascending with CompareTo. List.Sort is not stable, so
                // items sharing a SpecialId may end up in any relative order.
                hospitalityMenu.Sort(delegate(TizenHospitalityMenu name1, TizenHospitalityMenu name2) { return name1.SpecialId.CompareTo(name2.SpecialId); });
                resultValue.ItemList = hospitalityMenu;
            }
            catch (TizenException)
            {
                // Codes raised by the parsers pass through unchanged; any other exception becomes
                // ErrorWhileGettingHospitalityInformation.
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(((int)TizenExceptionCode.ErrorWhileGettingHospitalityInformation).ToString());
            }

            return resultValue;
        }

        /// <summary>
        /// Load the information
        /// </summary>
        /// <returns>returns information object read from xml file</returns>
        private Information LoadXMLInformation()
        {
            Information information = new Information();
            try
            {
                // The Tizen flag is always written as the literal "Yes".
                string exportTizen = "Yes";
                information.Year = this.TizenModelData.ModelYear;
                information.Region = this.TizenModelData.ModelRegion;
                information.Model = this.TizenModelData.ModelName;
                information.SWName = this.TizenModelData.ModelSoftWareName;
                information.LocalSet = this.TizenModelData.ModelLocalSet;
                information.Tizen = exportTizen;
            }
            catch
            {
                // A null TizenModelData, meaning LoadHospitalityData did not run first, ends here
                // as ErrorWhileGettingXMLInformation.
                throw new TizenException(((int)TizenExceptionCode.ErrorWhileGettingXMLInformation).ToString());
            }

            return information;
        }

        /// <summary>
        /// Loado the Channel files
        /// </summary>
        /// <returns>returns the channel map detail by reading the channel map xml</returns>
        private ChannelMap LoadChannelFiles()
        {
            // Scans every file under the input folder recursively. This runs outside the try, so a
            // missing folder throws an unwrapped exception that Execute reports as unknown.
            string[] allfiles = Directory.GetFiles(this.CloneInputPath, "*", System.IO.SearchOption.AllDirectories);
            string serviceDatabaseZipPath = TizenConstant.ServiceDataBaseZipPath;
            string serviceDatabaseFilePath = TizenConstant.ServiceDataBasePath;
            // Keeps only the file name after the last backslash (for example dir\db.zip gives
            // db.zip) so it can be compared with the names of the scanned files.
            serviceDatabaseZipPath = serviceDatabaseZipPath.Substring(serviceDatabaseZipPath.LastIndexOf(TizenConstant.BackSlash) + 1);
            serviceDatabaseFilePath = serviceDatabaseFilePath.Substring(serviceDatabaseFilePath.LastIndexOf(TizenConstant.BackSlash) + 1);

            // Takes the first scanned file whose name matches the zip name exactly and
            // case-sensitively; its folder is where the database file is expected.
            string custFile = allfiles.Where(d => d.ToString().Substring(d.LastIndexOf(TizenConstant.BackSlash) + 1) == serviceDatabaseZipPath).FirstOrDefault();

            string path = string.Empty;
            string serviceDataBase = string.Empty;
            if (custFile != null)
            {
                // The database path is the matched file's folder, with its trailing backslash,
                // plus the database file name. If no zip is found, serviceDataBase stays empty and
                // is still passed to the loader.
                path = custFile.Substring(0, custFile.LastIndexOf(TizenConstant.BackSlash) + 1) + serviceDatabaseFilePath;
                serviceDataBase = "Data Source=" + path + TizenConstant.HotelDataBase;
            }

            ILoadChannel loadChannel = null;
            ChannelMap channelMap = null;
            try
            {
                // Unpacks the service database before the loader uses the connection string built
                // above.
                this.UnZipServiceDatabase(this.CloneInputPath);
                // Only an exact "ATSC" selects the ATSC loader; any other standard, including an
                // empty one, uses the DVB loader.
                if (this.TizenModelData.Modelstandard == "ATSC")
                {
                    loadChannel = new LoadATSCChannelFiles();
                    loadChannel.CreateFactory(this.TizenModelData, serviceDataBase);
                    channelMap = loadChannel.FillCollection();
                }
                else
                {
                    loadChannel = new LoadDVBChannelFiles();
                    loadChannel.CreateFactory(this.TizenModelData, serviceDataBase);
                    channelMap = loadChannel.FillCollection();
                }
            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(((int)TizenExceptionCode.ErrorWhileLoadingFiles).ToString());
            }

            return channelMap;
        }

        /// <summary>
        /// Update the Hospitality Channel Menu
        /// </summary>
        /// <param name="hospitality">hospitality object</param>
        /// <param name="channelMap">channel map object</param>
        private void UpdateHospitality(Hospitality hospitality, ChannelMap channelMap)
        {
            try
            {
                ChannelFactory channelFactory = null;
                // ModelRegion must exactly match a Region member name, case included; any other
                // value makes Enum.Parse throw, which is reported as
                // ErrorWhileUpdatingHospitality.
                switch ((TizenConstant.Region)Enum.Parse(typeof(TizenConstant.Region), this.TizenModelData.ModelRegion))
                {
                    // US, USA and KOR resolve through ATSC channels; EU, ED_DTV, the listed Asian
                    // regions and every other member use DVB channels.
                    case TizenConstant.Region.US:
                    case TizenConstant.Region.USA:
                    case TizenConstant.Region.KOR:
                        channelFactory = new ChannelFactory(new ATSCChannels(), this.TizenModelData.ModelRegion);
                        break;
                    case TizenConstant.Region.EU:
                    case TizenConstant.Region.ED_DTV:
						channelFactory = new ChannelFactory(new DVBChannels(), this.TizenModelData.ModelRegion);
                        break;
                    case TizenConstant.Region.ASIA:
                    case TizenConstant.Region.ASIA_ATV:
                    case TizenConstant.Region.ASIA_DTV:
                    case TizenConstant.Region.MEA:
                    case TizenConstant.Region.TAIWAN:
                    case TizenConstant.Region.CHI:
                    default:
						channelFactory = new ChannelFactory(new DVBChannels(), this.TizenModelData.ModelRegion);
                        break;
                }

                // Only the first item with each SpecialId drives the lookup, but every matching
                // value item is overwritten below.
                TizenHospitalityMenu powerOnChannel = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.PowerOnChannelValue)
                                                .FirstOrDefault();
                TizenHospitalityMenu powerOnChannelType = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.PowerOnChannelType)
                                                .FirstOrDefault();
                string channelNoToLoad = string.Empty;
                // If either item or its SelectedValue is missing, channelNoToLoad stays empty and
                // that empty string is still written into the value items.
                if (powerOnChannel != null
                    && powerOnChannel.SelectedValue != null
                    && powerOnChannelType != null
                    && powerOnChannelType.SelectedValue != null)
                {
                    // Codes "0" to "5" pick GetATV, GetDTV, GetCATV, GetCDTV, GetIPTV and GetSDTV
                    // in that order, and any other code falls back to GetATV. For example, type
                    // "1" with value "12" looks up 12 through the DTV accessor and stores the
                    // returned string.
                    switch (powerOnChannelType.SelectedValue)
                    {
                        case "0":
                            var atv = channelFactory.GetATV();
                            // Convert.ToInt32 throws on non-numeric text, which surfaces as
                            // ErrorWhileUpdatingHospitality.
                            channelNoToLoad = atv.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannel.SelectedValue));
                            break;
                        case "1":
                            var dtv = channelFactory.GetDTV();
                            channelNoToLoad = dtv.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannel.SelectedValue));
                            break;
                        case "2":
                            var catv = channelFactory.GetCATV();
                            channelNoToLoad = catv.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannel.SelectedValue));
                            break;
                        case "3":
                            var cdtv = channelFactory.GetCDTV();
                            channelNoToLoad = cdtv.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannel.SelectedValue));
                            break;
                        case "4":
                            var iptv = channelFactory.GetIPTV();
                            channelNoToLoad = iptv.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannel.SelectedValue));
                            break;
                        case "5":
                            var sdtv = channelFactory.GetSDTV();
                            channelNoToLoad = sdtv.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannel.SelectedValue));
                            break;
                        default:
                            var def = channelFactory.GetATV();
                            channelNoToLoad = def.LoadPowerOnChannel(channelMap, Convert.ToInt32(powerOnChannel.SelectedValue));
                            break;
                    }
                }

                // Writes back to every power-on value item, not only the one used for the lookup.
                var powerOnChannelItems = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.PowerOnChannelValue);
                foreach (var item in powerOnChannelItems)
                {
                    item.SelectedValue = channelNoToLoad;
                }

                // The time channel is handled only when both its value and type items exist;
                // otherwise those items keep their original values.
                if (hospitality.ItemList.Any(d => d.SpecialId == TizenConstant.TimeChannelValue)
                    && hospitality.ItemList.Any(d => d.SpecialId == TizenConstant.TimeChannelType))
                {
                    TizenHospitalityMenu timeChannel = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.TimeChannelValue)
                                                 .FirstOrDefault();
                    TizenHospitalityMenu timeChannelType = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.TimeChannelType)
                                                .FirstOrDefault();

                    string timeChannelNoToLoad = string.Empty;
                    if (timeChannel != null
                        && timeChannel.SelectedValue != null
                        && timeChannelType != null
                        && timeChannelType.SelectedValue != null)
                    {
                        // This code table differs from the power-on one: "0" DTV, "1" CDTV, "2"
                        // SDTV, anything else DTV. The same LoadPowerOnChannel method performs the
                        // lookup.
                        switch (timeChannelType.SelectedValue)
                        {
                            case "0":
                                var dtv = channelFactory.GetDTV();
                                timeChannelNoToLoad = dtv.LoadPowerOnChannel(channelMap, Convert.ToInt32(timeChannel.SelectedValue));
                                break;
                            case "1":
                                var cdtv = channelFactory.GetCDTV();
                                timeChannelNoToLoad = cdtv.LoadPowerOnChannel(channelMap, Convert.ToInt32(timeChannel.SelectedValue));
                                break;
                            case "2":
                                var sdtv = channelFactory.GetSDTV();
                                timeChannelNoToLoad = sdtv.LoadPowerOnChannel(channelMap, Convert.ToInt32(timeChannel.SelectedValue));
                                break;
                            default:
                                var def = channelFactory.GetDTV();
                                timeChannelNoToLoad = def.LoadPowerOnChannel(channelMap, Convert.ToInt32(timeChannel.SelectedValue));
                                break;
                        }
                    }

                    var timeChannelItems = hospitality.ItemList.Where(d => d.SpecialId == TizenConstant.TimeChannelValue);
                    foreach (var item in timeChannelItems)
                    {
                        item.SelectedValue = timeChannelNoToLoad;
                    }
                }
            }
            catch (TizenException gex)
            {
                // The inner code is appended after a comma, giving a message of the form
                // outer-code,inner-code.
                throw new TizenException(((int)TizenExceptionCode.ErrorWhileUpdatingHospitality).ToString() + "," + gex.Message);
            }
            catch (Exception)
            {
                throw new TizenException(((int)TizenExceptionCode.ErrorWhileUpdatingHospitality).ToString());
            }
        }

        /// <summary>
        /// Reads Vconf.json from the software-name folder under the input path, parsed as an object
        /// of objects. For each top-level key containing reach_ipsetting, every inner value is
        /// visited and the last one's text is kept, so later keys and entries override earlier
        /// ones. Any failure (a missing file, JSON of another shape, a null inner value) returns
        /// whatever was captured so far, an empty string if nothing was.
        /// </summary>
        private string GetServerSetting()
        {
            string serverip = string.Empty;
            try
            {
                string path = this.CloneInputPath + TizenConstant.BackSlash + this.TizenModelData.ModelSoftWareName + TizenConstant.OsPath("\\Clone\\vconf\\Vconf.json");
                string parsed = string.Empty;
                using (StreamReader reader = new StreamReader(path))
                {
                    string jsonString = reader.ReadToEnd();
                    var jsonobj = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(jsonString);
                    string full_key = string.Empty;

                    foreach (KeyValuePair<string, Dictionary<string, object>> item in jsonobj)
                    {
                        if (item.Key.Contains("reach_ipsetting"))
                        {
                            full_key = item.Key;
                            var p = item.Value;
                            if (p != null)
                            {
                                foreach (KeyValuePair<string, object> list in p)
                                {
                                    serverip = list.Value.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return serverip;
        }

        /// <summary>
        /// Same lookup on the same file as GetServerSetting, but for top-level keys containing
        /// hms_serverurl; the last value wins and any failure returns what was captured so far.
        /// </summary>
        private string GetHMSServerSetting()
        {
            string serverip = string.Empty;
            try
            {
                string path = this.CloneInputPath + TizenConstant.BackSlash + this.TizenModelData.ModelSoftWareName + TizenConstant.OsPath("\\Clone\\vconf\\Vconf.json");
                string parsed = string.Empty;
                using (StreamReader reader = new StreamReader(path))
                {
                    string jsonString = reader.ReadToEnd();
                    var jsonobj = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(jsonString);
                    string full_key = string.Empty;

                    foreach (KeyValuePair<string, Dictionary<string, object>> item in jsonobj)
                    {
                        if (item.Key.Contains("hms_serverurl"))
                        {
                            full_key = item.Key;
                            var p = item.Value;
                            if (p != null)
                            {
                                foreach (KeyValuePair<string, object> list in p)
                                {
                                    serverip = list.Value.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            return serverip;
        }

        /// <summary>
        /// Load the DRM value
        /// </summary>
        /// <param name="channelMap">channel map object</param>
        /// <returns>returns the drm value</returns>
        private TizenDRM LoadDRMValue(ChannelMap channelMap)
        {
            // If no channel carries an IP/port string, an empty TizenDRM is returned; after a
            // parse error the catch returns whatever fields were set by then.
            TizenDRM tizenDRM = null;
            string url = string.Empty;
            string[] ipPort = null;
            try
            {
                tizenDRM = new TizenDRM();
                // Mirrors the loader choice: ATSC models read the ATSC IPTV digital channels, all
                // others the DVB ones.
                if (this.TizenModelData.Modelstandard == "ATSC")
                {
                    if ((channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel != null)
                        && (channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel.Count() > 0))
                    {
                        // The first channel whose IPPort is not the empty string supplies the
                        // details. A null IPPort also passes this test, then fails on Split, and
                        // the object comes back empty.
                        for (int count = 0; count < channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel.Count(); count++)
                        {
                            if (channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel[count].IPPort != string.Empty)
                            {
                                url = channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel[count].IPPort;
                                break;
                            }
                        }
                        if (url == string.Empty)
                            return tizenDRM;

                        string ip = string.Empty;
                        tizenDRM.CompanyName = string.Empty;
                        // Splits on commas and takes the scheme as the text after the first colon
                        // of the first piece, quotes removed; for example "scheme":"X",... gives
                        // X. A first piece without a colon throws.
                        ipPort = url.Split(',');
                        string sheme = ipPort[0].Split(':')[1].Replace("\"", string.Empty);

                        if (sheme == "PROIDIOM" || sheme == "LYNK")
                        {
                            // For the first two scheme values, the IP is the second-to-last
                            // quote-delimited token of the last comma piece: "ip":"host" splits on
                            // quotes into five parts and yields host.
                            string[] drmUrl = ipPort[ipPort.Length - 1].Split('"');
                            ip = drmUrl[drmUrl.Length - 2];
                        }
                        else if (sheme == "VERIMATRIX")
                        {
                            // For the third scheme value, the IP comes from the fourth comma piece
                            // in the same way. CompanyName is whatever follows the last colon of
                            // the third piece, quotes included. With fewer than four pieces this
                            // throws.
                            string[] drmUrl = ipPort[3].Split('"');
                            ip = drmUrl[drmUrl.Length - 2];

                            drmUrl = ipPort[2].Split(':');
                            tizenDRM.CompanyName = drmUrl[drmUrl.Length - 1];
                        }

                        // IP and Scheme are stored wrapped in double quotes; for an unrecognized
                        // scheme, IP becomes just a pair of quotes and CompanyName stays empty.
                        ip = "\"" + ip + "\"";
                        tizenDRM.IP = ip;

                        sheme = "\"" + sheme + "\"";
                        tizenDRM.Scheme = sheme;
                    }
                }
                else
                {
                    // Same parsing as the ATSC branch, applied to the DVB IPTV digital channel
                    // list.
                    if ((channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel != null)
                        && (channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel.Count() > 0))
                    {
                        for (int count = 0; count < channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel.Count(); count++)
                        {
                            if (channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel[count].IPPort != string.Empty)
                            {
                                url = channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel[count].IPPort;
                                break;
                            }
                        }
                        if (url == string.Empty)
                            return tizenDRM;

                        ipPort = url.Split(',');
                        string ip = string.Empty;
                        tizenDRM.CompanyName = string.Empty;
                        string sheme = ipPort[0].Split(':')[1].Replace("\"", string.Empty);

                        if (sheme == "PROIDIOM" || sheme == "LYNK")
                        {
                            string[] drmUrl = ipPort[ipPort.Length - 1].Split('"');
                            ip = drmUrl[drmUrl.Length - 2];
                        }
                        else if (sheme == "VERIMATRIX")
                        {
                            string[] drmUrl = ipPort[3].Split('"');
                            ip = drmUrl[drmUrl.Length - 2];

                            drmUrl = ipPort[2].Split(':');
                            tizenDRM.CompanyName = drmUrl[drmUrl.Length - 1];
                        }

                        ip = "\"" + ip + "\"";
                        tizenDRM.IP = ip;

                        sheme = "\"" + sheme + "\"";
                        tizenDRM.Scheme = sheme;
                    }
                }
            }
            catch
            {
            }

            // Errors, including a missing ATSC or DVB section in the channel map, are swallowed
            // above, so DRM extraction never fails the run.
            return tizenDRM;
        }
    }
}
