using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace HotelBackend.Tizen.Entity
{
    public class Class1
    {
    }

    [Serializable]
    public class ChannelMap
    {
        [XmlElement("DVB")]
        public DVB dvb;

        [XmlElement("ATSC")]
        public ATSC atsc;

        #region ShouldSerialize Methods
        public bool ShouldSerializeatsc()
        {
            return (atsc != null);
        }

        public bool ShouldSerializedvb()
        {
            return (dvb != null);
        }
        #endregion

        [Serializable]
        public class DVB
        {
            [XmlElement("Air")]
            public DVBAir dvbAir;

            [XmlElement("Cable")]
            public DVBCable dvbCable;

            [XmlElement("Satellite")]
            public DVBSatellite dvbSatellite;

            [XmlElement("IPChannel")]
            public DVBIPTV dvbIPTV;

            [Serializable]
            public class DVBAir
            {
                [XmlElement("Analog")]
                public DVBAnalog DvbAirAnalog;

                [Serializable]
                public class DVBAnalog
                {
                    public DVBAnalog()
                    {
                        AnalogChannel = new List<TizenDVBAnalog>();
                    }
                    [XmlElement("Channel")]
                    public List<TizenDVBAnalog> AnalogChannel { get; set; }

                    #region ShouldSerialize Methods
                    public bool ShouldSerializeAnalogChannel()
                    {
                        return (AnalogChannel != null);
                    }

                    #endregion
                }

                [XmlElement("Digital")]
                public DVBDigital DvbAirDigital;

                [Serializable]
                public class DVBDigital
                {
                    public DVBDigital()
                    {
                        DigitalChannel = new List<TizenDVBDigital>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenDVBDigital> DigitalChannel { get; set; }

                    #region ShouldSerialize Methods

                    public bool ShouldSerializeDigitalChannel()
                    {
                        return (DigitalChannel != null);
                    }

                    #endregion
                }

                [XmlElement("External")]
                public DVBExternal DvbAirExternal;

                [Serializable]
                public class DVBExternal
                {
                    public DVBExternal()
                    {
                        ExternalChannel = new List<TizenDVBExternal>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenDVBExternal> ExternalChannel { get; set; }

                    #region ShouldSerialize Methods

                    public bool ShouldSerializeExternalChannel()
                    {
                        return (ExternalChannel != null);
                    }

                    #endregion
                }
            }

            [Serializable]
            public class DVBCable
            {
                [XmlElement("Analog")]
                public DVBCableAnalog DvbCableAnalog;

                [Serializable]
                public class DVBCableAnalog
                {
                    public DVBCableAnalog()
                    {
                        AnalogChannel = new List<TizenDVBAnalog>();
                    }
                    [XmlElement("Channel")]
                    public List<TizenDVBAnalog> AnalogChannel { get; set; }

                    #region ShouldSerialize Methods
                    public bool ShouldSerializeAnalogChannel()
                    {
                        return (AnalogChannel != null);

                    }

                    #endregion
                }

                [XmlElement("Digital")]
                public DVBCableDigital DvbCableDigital;

                [Serializable]
                public class DVBCableDigital
                {
                    public DVBCableDigital()
                    {
                        DigitalChannel = new List<TizenDVBDigital>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenDVBDigital> DigitalChannel { get; set; }

                    #region ShouldSerialize Methods

                    public bool ShouldSerializeDigitalChannel()
                    {
                        return (DigitalChannel != null);
                    }
                    #endregion
                }

                [XmlElement("External")]
                public DVBCableExternal DvbCableExternal;

                [Serializable]
                public class DVBCableExternal
                {
                    public DVBCableExternal()
                    {
                        ExternalChannel = new List<TizenDVBExternal>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenDVBExternal> ExternalChannel { get; set; }

                    #region ShouldSerialize Methods

                    public bool ShouldSerializeExternalChannel()
                    {
                        return (ExternalChannel != null);
                    }

                    #endregion
                }
            }

            [Serializable]
            public class DVBSatellite
            {
                [XmlElement("Digital")]
                public DVBSatelliteDigital DvbSatelliteDigital;

                [Serializable]
                public class DVBSatelliteDigital
                {
                    public DVBSatelliteDigital()
                    {
                        DigitalChannel = new List<TizenDVBSatellite>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenDVBSatellite> DigitalChannel { get; set; }

                    #region ShouldSerialize Methods
                    public bool ShouldSerializeDigitalChannel()
                    {
                        return (DigitalChannel != null);
                    }

                    #endregion
                }
            }

            [Serializable]
            public class DVBIPTV
            {
                [XmlElement("Digital")]
                public DVBIPTVDigital DvbIPTVDigital;

                [Serializable]
                public class DVBIPTVDigital
                {
                    public DVBIPTVDigital()
                    {
                        DigitalChannel = new List<TizenDVBIPTV>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenDVBIPTV> DigitalChannel { get; set; }

                    #region ShouldSerialize Methods
                    public bool ShouldSerializeDigitalChannel()
                    {
                        return (DigitalChannel != null);
                    }

                    #endregion
                }
            }
        }

        [Serializable]
        public class ATSC
        {
            [XmlElement("Air")]
            public Air AtscAir;

            [Serializable]
            public class Air
            {
                [XmlElement("Analog")]
                public Analog AtscAirAnalog;

                [Serializable]
                public class Analog
                {
                    public Analog()
                    {
                        AnalogChannel = new List<TizenATSCAnalog>();
                    }
                    [XmlElement("Channel")]
                    public List<TizenATSCAnalog> AnalogChannel { get; set; }
                }

                [XmlElement("Digital")]
                public Digital AtscAirDigital;

                [Serializable]
                public class Digital
                {
                    public Digital()
                    {
                        DigitalChannel = new List<TizenATSCDigital>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenATSCDigital> DigitalChannel { get; set; }

                    #region ShouldSerialize Methods

                    public bool ShouldSerializeDigitalChannel()
                    {
                        return (DigitalChannel != null);
                    }

                    #endregion
                }

                [XmlElement("External")]
                public External AtscAirExternal;

                [Serializable]
                public class External
                {
                    public External()
                    {
                        ExternalChannel = new List<TizenATSCExternal>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenATSCExternal> ExternalChannel { get; set; }

                    #region ShouldSerialize Methods

                    public bool ShouldSerializeExternalChannel()
                    {
                        return (ExternalChannel != null);
                    }

                    #endregion
                }
            }

            [XmlElement("Cable")]
            public Cable atscCable;

            [Serializable]
            public class Cable
            {
                [XmlElement("Analog")]
                public CableAnalog AtscCableAnalog;

                [Serializable]
                public class CableAnalog
                {
                    public CableAnalog()
                    {
                        AnalogChannel = new List<TizenATSCAnalog>();
                    }
                    [XmlElement("Channel")]
                    public List<TizenATSCAnalog> AnalogChannel { get; set; }

                    #region ShouldSerialize Methods
                    public bool ShouldSerializeAnalogChannel()
                    {
                        return (AnalogChannel != null);
                    }

                    #endregion
                }

                [XmlElement("Digital")]
                public CableDigital AtscCableDigital;

                [Serializable]
                public class CableDigital
                {
                    public CableDigital()
                    {
                        DigitalChannel = new List<TizenATSCDigital>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenATSCDigital> DigitalChannel { get; set; }

                    #region ShouldSerialize Methods

                    public bool ShouldSerializeDigitalChannel()
                    {
                        return (DigitalChannel != null);
                    }

                    #endregion
                }

                [XmlElement("External")]
                public CableExternal AtscCableExternal;

                [Serializable]
                public class CableExternal
                {
                    public CableExternal()
                    {
                        ExternalChannel = new List<TizenATSCExternal>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenATSCExternal> ExternalChannel { get; set; }

                    #region ShouldSerialize Methods

                    public bool ShouldSerializeExternalChannel()
                    {
                        return (ExternalChannel != null);
                    }

                    #endregion
                }
            }

            [XmlElement("IPChannel")]
            public IPTV atscIPTV;

            [Serializable]
            public class IPTV
            {
                [XmlElement("Digital")]
                public IPTVDigital AtscIPTVDigital;

                [Serializable]
                public class IPTVDigital
                {
                    public IPTVDigital()
                    {
                        DigitalChannel = new List<TizenATSCIPTV>();
                    }

                    [XmlElement("Channel")]
                    public List<TizenATSCIPTV> DigitalChannel { get; set; }

                    #region ShouldSerialize Methods
                    public bool ShouldSerializeDigitalChannel()
                    {
                        return (DigitalChannel != null);
                    }

                    #endregion
                }
            }
        }
    }

    [Serializable]
    public class Countries
    {
        [XmlElement("CountryId")]
        public List<int> CountriesCollection { get; set; }
        public Countries()
        {
            CountriesCollection = new List<int>();
        }
        public Boolean ShouldSerializeCountriesCollection()
        {
            return CountriesCollection != null && CountriesCollection.Count() > 0 ? true : false;
        }

    }

    [Serializable]
    [XmlRoot("GenreList")]
    public class Genre
    {
        [XmlElement("GenreId")]
        public List<int> GenreCollection { get; set; }

        public Genre()
        {
            GenreCollection = new List<int>();
        }

        public Boolean ShouldSerializeGenreCollection()
        {
            return GenreCollection != null && GenreCollection.Count() > 0 ? true : false;
        }
    }

    [Serializable]
    public class TizenATSCAnalog : TizenChannelMapEntity
    {
        public long ChannelId = 0;
        public long SRVId = 0;
        [XmlElement("Name")]
        public string ChannelName;
        public long? MinorNumber = 0;
        public long? DisplayNumber;
        public long? Frequency = 0;
        public long? PTC;
        public byte VideoMute = 1;
        [XmlElement("GenreList")]
        public Genre GenreList;
        public byte Favourites = 0;
        public string RoomType = "Default";
        public byte Hidden = 0;
        public byte Genre = 0;
        public int Language = 255;
    }

    [Serializable]
    public class TizenATSCDigital : TizenChannelMapEntity
    {
        public long ChannelId = 0;
        public long IPGChannelId = 0;
        public long SRVId = 0;
        public long? MinorNumber = 0;
        [XmlElement("Name")]
        public string ChannelName;
        public long? DisplayNumber1;
        public long? DisplayNumber2;
        public long? ProgramNumber;
        public long? Frequency = 0;
        public long? PTC;
        public byte VideoMute = 1;
        public long? Modulation;
        [XmlElement("GenreList")]
        public Genre GenreList;
        public int Favourites = 0;
        public string RoomType = "Default";
        public byte Hidden = 0;
        public byte Genre = 0;
        public long? TSId = 0;
        public int Language = 255;
    }

    [Serializable]
    public class TizenATSCExternal : TizenChannelMapEntity
    {
        public long ChannelId = 0;
        public long SRVId = 0;
        public long? MinorNumber = 0;
        [XmlElement("Name")]
        public string ChannelName;
        public long? DisplayNumber;
        public long? ProgramNumber;
        public string Source;
        public string RoomType;
        public byte ServiceID = 0;
        public int Favourites = 0;
        public byte Hidden = 0;
        public byte Genre = 0;
        [XmlElement("GenreList")]
        public Genre GenreList;
        public int TSId = 0;
        public int Language = 255;
    }

    [Serializable]
    public class TizenATSCIPTV : TizenChannelMapEntity
    {
        public long ChannelId = 0;
        public long IPGChannelId = 0;
        public long SRVId = 0;
        [XmlElement("Name")]
        public string ChannelName;
        public long? DisplayNumber1 = 0;
        public long? DisplayNumber2 = 0;
        public long? MinorNumber = 0;
        public long? ProgramNumber = 0;
        public long? ServiceType = 0;
        public long? Modulation = 0;
        public long? PTC = 1;
        public int OriginalNetId = 0;
        public int TransportStreamId = 0;
        public int Favourites = 0;
        public byte Hidden = 0;
        public byte Genre = 0;
        [XmlElement("GenreList")]
        public Genre GenreList;
        public byte ProgramGuide = 0;
        public int Type = 0;
        public byte Remember = 0;
        public byte Exist = 0;
        [XmlIgnore]
        public string IPPort = String.Empty;
        public string Url = null;
        public byte ProgramTypeNumber = 0;
        public int Language = 255;
        public int DRM = 0;
    }
    
    public class TizenCablePTCFreq
    {
        public float Freq = 0;
        public int Ptc = 0;
    }
    
    public class TizenChannelMapEntity
    {
    }
    
    [Serializable]
    public class TizenDVBAnalog : TizenChannelMapEntity
    {
        public long ChannelId = 0;
        public long SRVId = 0;
        [XmlElement("Name")]
        public string ChannelName;
        public long? ProgramNumber = 0;
        public long? DummyProgramNumber = 0;
        public long? DisplayNumber = 0;
        public long? MajorNumber = 0;
        public long? MinorNumber = 65534;
        public float Frequency;
        public long? ColourSystem = 1;
        public long? SoundSystem = 1;
        public byte VideoMute = 1;
        public long? PTC;
        [XmlElement("GenreList")]
        public Genre GenreList;
        public byte Genre = 0;
        public byte Favourites = 0;
        public int TSId = 0;
        public byte Hidden = 0;
        public int RefCount = 0;
        public long? Language = 255;
    }

    [Serializable]
    public class TizenDVBDigital : TizenChannelMapEntity
    {
        public long ChannelId = 0;
        public long SRVId = 0;
        [XmlElement("Name")]
        public string ChannelName=null;
        public long? ProgramNumber = 0;
        public long? DummyProgramNumber = 0;
        public long? DisplayNumber = 0;
        public long? MajorNumber = 0;
        public long? MinorNumber = 65534;
        public int LCN = 0;
        public float Frequency = 0;
        public long? PTC = 0;
        public int ServiceID = 0;
        public long? Modulation = 0;
        public long? Bandwidth = 0;
        public long? SymbolRate = 0;
        public long? PLPID = 0;
        public byte VideoMute = 1;
        public int Favourites = 0;
        public byte Hidden = 0;
        public byte Genre = 0;
        [XmlElement("GenreList")]
        public Genre GenreList;
        public int TSId = 0;
        public int Language = 255;
    }
    
    [Serializable]
    public class TizenDVBExternal : TizenChannelMapEntity
    {
        public long ChannelId = 0;
        public long SRVId = 0;
        [XmlElement("Name")]
        public string ChannelName;
        public long? MajorNumber = 0;
        public long? MinorNumber = 65534;
        public long? DisplayNumber;
        public long? ProgramNumber;
        public string Source;
        public string RoomType;
        public byte ServiceID = 0;
        public int Favourites = 0;
        public byte Hidden = 0;
        public byte Genre = 0;
        [XmlElement("GenreList")]
        public Genre GenreList;
        public int TSId = 0;
        public int Language = 255;
    }
    
    [Serializable]
    public class TizenDVBIPTV : TizenChannelMapEntity
    {
        public long ChannelId = 0;
        public long IPGChannelId = 0;
        public long SRVId = 0;
        [XmlElement("Name")]
        public string ChannelName;
        public long? DisplayNumber1 = 0;
        public long? DisplayNumber2 = 65534;
        public long? MinorNumber = 65534;
        public long? ProgramNumber = 0;
        public long? ServiceType = 0;
        public long? Modulation = 0;
        public long? PTC = 1;
        public int OriginalNetId = 0;
        public int TransportStreamId = 0;
        public int Favourites = 0;
        public byte Hidden = 0;
        public byte Genre = 0;
        [XmlElement("GenreList")]
        public Genre GenreList;
        public byte ProgramGuide = 0;
        public int Type = 0;
        public byte Remember = 0;
        public byte Exist = 0;
        public string Url = null;
        public byte ProgramTypeNumber = 0;
        public int Language = 255;
        public int DRM = 0;
        [XmlIgnore]
        public string IPPort = String.Empty;
    }
    
    [Serializable]
    public class TizenDVBSatellite : TizenChannelMapEntity
    {
        public long ChannelId = 0;
        public long SRVId = 0;
        [XmlElement("Name")]
        public string ChannelName;
        public long? ProgramNumber;
        public long? MajorNumber = 0;
        public long? MinorNumber = 65534;
        public long? DummyProgramNumber = 0;
        public long? DisplayNumber = 0;
        public int SatelliteId = 0;
        public float Frequency;
        public int ServiceID;
        public long? Modulation;
        public long? SymbolRate;
        public string SatelliteName;
        public int FEC;
        public int Polarization;
        public int ProgramType;
        public byte VideoMute = 1;
        public int Favourites = 0;
        public byte Hidden = 0;
        public byte Genre = 0;
        public int TSId = 0;
        public int PTC = 0;
        public long ChannelNum = 0;
        public int srvProfile = 2;
        [XmlElement("GenreList")]
        public Genre GenreList;
        public int Language = 255;
    }
    
    public class TizenTunners
    {
        public enum TizenTunner
        {
            S_T2C = 7,
            S_T2CS2_AV = 15,
            S_T2C_PHI = 0x50,
        }

        public enum TizenTunnerRegion
        {
            US = 7,
            KOR = 7,
            EU = 15,
            ASIA = 7,
            ED_INDIA = 15,
            ED_THAI=7,
            ED_PHI=0x50
        }
    }
}
