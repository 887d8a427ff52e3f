using System;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// 
    /// </summary>
    public class TizenConstant
    {
        /// <summary>
        /// 
        /// </summary>
        public static readonly String FactoryClone = OsPath("\\FactoryClone.dat");
        /// <summary>
        /// 
        /// </summary>
        public const String FactoryCloneDat = "FactoryClone.dat";
        /// <summary>
        /// 
        /// </summary>
        public const String ConfigurationFolder = "\\TizenConfiguration\\";
        /// <summary>
        /// 
        /// </summary>
        public const String ModelInfoFile = "ModelInfoTizen.xml";
        /// <summary>
        /// 
        /// </summary>
        public const String FrequencyFolder = "\\Frequencies\\Frequencies.xml";
        /// <summary>
        /// 
        /// </summary>
        public static readonly String ATSCFrequencyFolder = OsPath("\\Frequencies\\ATSCPTCFrequency.xml");
        /// <summary>
        /// 
        /// </summary>
        public const String ATSC = "ATSC";
        /// <summary>
        /// 
        /// </summary>
        public const String DVB = "DVB";
        /// <summary>
        /// 
        /// </summary>
        public const String SqlLiteProvider = "System.Data.SQLite.EF6";
        /// <summary>
        /// 
        /// </summary>
        public const String HotelMetadata = "res://*/DataObject.Hotel.csdl|res://*/DataObject.Hotel.ssdl|res://*/DataObject.Hotel.msl";
        /// <summary>
        /// 
        /// </summary>
        public const String SatelliteMetadata = "res://*/DataObject.Satellite.csdl|res://*/DataObject.Satellite.ssdl|res://*/DataObject.Satellite.msl";
        /// <summary>
        /// 
        /// </summary>
        public const String TvsChms = "tvs-chms.zip";
        /// <summary>
        /// 
        /// </summary>
        public const string HotelDbs = "hotel";
        /// <summary>
        /// 
        /// </summary>
        public const String ATV = "ATV";
        /// <summary>
        /// 
        /// </summary>
        public const String DTV = "DTV";
        /// <summary>
        /// 
        /// </summary>
        public const string CATV = "CATV";
        /// <summary>
        /// 
        /// </summary>
        public const string CDTV = "CDTV";
        /// <summary>
        /// 
        /// </summary>
        public const string SDTV = "SDTV";
        /// <summary>
        /// 
        /// </summary>
        public const string IPTV = "IPTV";
        /// <summary>
        /// 
        /// </summary>
        public const String VERIMATRIX = "{\"drm\":\"VERIMATRIX\",\"ClientType\":\"iptv\",\"verimatrixInfo\":{\"CompanyName\":\"cname\",\"IPTV\":\"ipname\",\"Web\":\"\"}}";
        /// <summary>
        /// 
        /// </summary>
        public const String PROIDIOM = "{\"drm\":\"PROIDIOM\",\"proidiomInfo\":{\"ForensicData\":\"ipname\"}}";
        /// <summary>
        /// 
        /// </summary>
        public const String LYNK = "{\"drm\":\"LYNK\",\"lynkInfo\":{\"type\":\"1\",\"LYNKServer\":\"ipname\"}}";
        /// <summary>
        /// 
        /// </summary>
        public static readonly string ServiceDataBaseZipPath = OsPath("\\Clone\\tvs-chms\\tvs-chms.zip");
        /// <summary>
        /// 
        /// </summary>
        public static readonly string ServiceDataBasePath = OsPath("\\Clone\\tvs-chms\\tvs-chms");
        /// <summary>
        /// 
        /// </summary>
        public const string ServiceDataBase = "\\tvs-chms";
        /// <summary>
        /// 
        /// </summary>
        public const string EPGServiceDataBasePath = "\\tvs-chms\\tvs-chms";
        /// <summary>
        /// 
        /// </summary>
        public static readonly string HotelDataBase = OsPath("\\hotel");
        /// <summary>
        /// 
        /// </summary>
        public const String DataSource = "Data Source=";
        /// <summary>
        /// 
        /// </summary>
        public static readonly string SatelliteFileTemplate = OsPath("\\TizenSatelliteTemplate");
        /// <summary>
        /// 
        /// </summary>
        public static readonly string SatelliteDatabase = OsPath("\\sat");
        /// <summary>
        /// 
        /// </summary>
        public static readonly string TizenFactoryService = OsPath("\\factory-service");
        /// <summary>
        /// 
        /// </summary>
        public const string VconfFolder = "\\vconf";
        /// <summary>
        /// 
        /// </summary>
        public const string VconfFile = "\\Vconf.json";
        /// <summary>
        /// 
        /// </summary>
        public static string TizenCloneTemplate { get { string sCloneTemplate = string.Empty; if (year == "2017") sCloneTemplate = "\\TizenCloneTemplate"; else sCloneTemplate = "\\TizenCloneTemplate2018"; return OsPath(sCloneTemplate); } set { year = value; } }
        /// <summary>
        /// 
        /// </summary>
        public static string ProductCloneInfoFile = OsPath("\\ProductCloneInfo.txt");
        /// <summary>
        /// 
        /// </summary>
        public static string ValidatetxtFile = OsPath("\\validate.txt");
        /// <summary>
        /// 
        /// </summary>
        public static string VconfJsonFile = OsPath("\\Vconf.json");
        /// <summary>
        /// 
        /// </summary>
        public static readonly string BackSlash = System.IO.Path.DirectorySeparatorChar.ToString();
        /// <summary>
        /// 
        /// </summary>
        public static readonly string Clone = OsPath("\\Clone");
        /// <summary>
        /// 
        /// </summary>
        public static string SamsungLogo = OsPath("\\Logo\\samsung_image.bmp");
        /// <summary>
        /// 
        /// </summary>
        public const string EntityBuilderProvider = "System.Data.SQLite.EF6";
        /// <summary>
        /// 
        /// </summary>
        public const string EntityMetadata = "System.Data.SQLite.EF6";
        /// <summary>
        /// 
        /// </summary>
        public const string EPG = "EPG.xml";
        /// <summary>
        /// 
        /// </summary>
        public const string EPGFolder = "EPG";
        /// <summary>
        /// 
        /// </summary>
        public const ushort VERSION_LEN = 25;
        /// <summary>
        /// 
        /// </summary>
        public const ushort REGION_LEN = 20;
        /// <summary>
        /// 
        /// </summary>        
        public const ushort MODEL_LEN = 15;
        /// <summary>
        /// 
        /// </summary>        
        public const ushort PANEL_LEN = 68;
        /// <summary>
        /// 
        /// </summary>        
        public const int One = 1;
        /// <summary>
        /// 
        /// </summary>        
        public const int Zero = 0;
        /// <summary>
        /// 
        /// </summary>   
        public const int Two = 2;
        /// <summary>
        /// 
        /// </summary>    
        public const int Three = 3;
        /// <summary>
        /// 
        /// </summary>
        public const int Four = 4;
        /// <summary>
        /// 
        /// </summary>
        public const int Five = 5;
        /// <summary>
        /// 
        /// </summary>
        public const int Nine = 9;
        /// <summary>
        /// 
        /// </summary>
        public const int MinusOne = -1;
        /// <summary>
        /// 
        /// </summary>
        public const string Comma = ",";
        /// <summary>
        /// 
        /// </summary>   
        public const string Lansatra = "LANSATRA";
        /// <summary>
        /// 
        /// </summary>
        public const string Rovi = "ROVI";
        /// <summary>
        /// 
        /// </summary>
        public const string LynkCloud = "LYNKCLOUD";
        /// <summary>
        /// 
        /// </summary>
        public const string Others = "OTHERS";
        /// <summary>
        /// 
        /// </summary>
        public const string SecurityPwd = "\\SecurityPassword.dat";
        /// <summary>
        /// 
        /// </summary>
        private static string year = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public const int SixFourTwo = 642;
        /// <summary>
        /// 
        /// </summary>
        public const int SixFourThree = 643;
        /// <summary>
        /// 
        /// </summary>
        public const int PowerOnChannelType = 295;
        /// <summary>
        /// 
        /// </summary>
        public const int PowerOnChannelValue = 113;
        /// <summary>
        /// 
        /// </summary>
        public const int TimeChannelType = 752;
        /// <summary>
        /// 
        /// </summary>
        public const int TimeChannelValue = 753;
        #region "64"
        /// <summary>
        /// 
        /// </summary>
        public enum Region
        {
            /// <summary>
            /// 
            /// </summary>
            US = 0,
            /// <summary>
            /// 
            /// </summary>
            USA = 1,
            /// <summary>
            /// 
            /// </summary>
            EU = 2,
            /// <summary>
            /// 
            /// </summary>
            ASIA = 3,
            /// <summary>
            /// 
            /// </summary>
            ASIA_ATV = 4,
            /// <summary>
            /// 
            /// </summary>
            ASIA_DTV = 5,
            /// <summary>
            /// 
            /// </summary>
            MEA = 6,
            /// <summary>
            /// 
            /// </summary>
            TAIWAN = 7,
            /// <summary>
            /// 
            /// </summary>
            KOR = 8,
            /// <summary>
            /// 
            /// </summary>
            CHI = 9,
            /// <summary>
            /// 
            /// </summary>
            ED_DTV = 10,
            /// <summary>
            /// 
            /// </summary>
            SA = 11,
            /// <summary>
            /// 
            /// </summary>
            CHILE = 12,
            /// <summary>
            /// 
            /// </summary>
            COLOMBIA = 13,
            /// <summary>
            /// 
            /// </summary>
            PANEURO = 14,
            /// <summary>
            /// 
            /// </summary>
            PANNORDIG = 15,
            /// <summary>
            /// 
            /// </summary>
            BRA = 16,
            /// <summary>
            /// 
            /// </summary>
            HKG = 17,
            /// <summary>
            /// 
            /// </summary>
            PHI_DTV = 18,
            /// <summary>
            /// 
            /// </summary>
            PHI = 19,
            /// <summary>
            /// 
            /// </summary>
            S_AFR = 20,
            /// <summary>
            /// 
            /// </summary>
            AFR = 21,
            /// <summary>
            /// 
            /// </summary>
            INDIA_DTV = 22,
            /// <summary>
            /// 
            /// </summary>
            NORTHAFRICA = 23,
            /// <summary>
            /// 
            /// </summary>
            SOUTHAFRICA = 24,
            /// <summary>
            /// 
            /// </summary>
            CUBA = 25,
            /// <summary>
            /// 
            /// </summary>
            CHI_ATV = 26,
            /// <summary>
            /// 
            /// </summary>
            INDIA_ATV = 27,
            /// <summary>
            /// 
            /// </summary>
            SW_ASIA_ATV = 28,
            /// <summary>
            /// 
            /// </summary>
            AFRICA_ATV = 29,
            /// <summary>
            /// 
            /// </summary>
            AFRICA_DTV = 30,
            /// <summary>
            /// 
            /// </summary>
            PERU = 31,
            /// <summary>
            /// 
            /// </summary>
            ARG_DTV = 32,
            /// <summary>
            /// 
            /// </summary>
            URUGUAY = 33,
            /// <summary>
            /// 
            /// </summary>
            PARAGUAY = 34,
            /// <summary>
            /// 
            /// </summary>
            SA_ATV = 35,
            /// <summary>
            /// 
            /// </summary>
            SELA_ISDB = 36,
            /// <summary>
            /// 
            /// </summary>
            JAPAN = 37,
            /// <summary>
            /// 
            /// </summary>
            Default = 38
        };
        #endregion "64"

        #region "65"
        /// <summary>
        /// 
        /// </summary>
        public enum ModelYear
        {
            /// <summary>
            /// 
            /// </summary>
            Y2011 = 2011,
            /// <summary>
            /// 
            /// </summary>
            Y2012 = 2012,
            /// <summary>
            /// 
            /// </summary>
            Y2013 = 2013,
            /// <summary>
            /// 
            /// </summary>
            Y2014 = 2014,
            /// <summary>
            /// 
            /// </summary>
            Y2015 = 2015,
            /// <summary>
            /// 
            /// </summary>
            Y2016 = 2016
        }
        #endregion "65"

        /// <summary>
        /// The path written with "\\" under this system's directory separator.
        /// </summary>
        public static string OsPath(string path)
        {
            return path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Error numbers of the configuration and model information parsers (the numbers of ErrorCodes).
        /// </summary>
        public enum Messages
        {
            XMLConfigNotExists = (int)ErrorCodes.ER_FACTORY_CLONE_CONFIG_NOT_EXIST,
            HospitalityXmlParseControl = (int)ErrorCodes.ER_FACTORY_CLONE_CONFIG_READ,
            HospitalityXmlFactoryParseControl = (int)ErrorCodes.ER_FACTORY_CLONE_CONFIG_XML_READ,
            HospitalityXmlUpdateControl = (int)ErrorCodes.ER_FACTORY_CLONE_CONFIG_UPDATE_LIST,
            ModelInfoFileNotFound = (int)ErrorCodes.ER_MODEL_PARSER_EMPTY,
            ModelInformation_XMLFILEPATHONTFOUND = (int)ErrorCodes.ER_MODEL_PARSER_PATH_NOT_EXIST,
            ModelInfoXmlParser = (int)ErrorCodes.ER_MODEL_PARSER_READ
        }

        /// <summary>
        /// Default special id values.
        /// </summary>
        public enum Default
        {
            ZERO = 0,
            TWO_FIVE_FOUR = 254,
            TWO_FIVE_FIVE = 255
        }

        /// <summary>
        /// Error names the 2018 clone load (HotelBackend.Tizen2018.BLL) prints.
        /// </summary>
        public enum TizenCloneException
        {
            TIZ101 = 101,
            TIZ102 = 102,
            TIZ103 = 103,
            TIZ104 = 104,
            TIZ117 = 117,
            TIZ139 = 139,
            TIZ140 = 140
        }
    }
}
