/*
 * Plain data classes and enums describe a TV configuration that is read and written as XML, with
 * TizenXMLConfiguration as the document root and the other classes as its nested sections. The
 * serializer maps each public property to a child element of the same name. Air and Cable create
 * their frequency lists in their constructors, so new instances start with empty lists instead of
 * null. The enums give fixed numeric codes for control types, modulation schemes, EPG sources and
 * room types.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HotelBackend.Tizen.Entity
{
    [Serializable]
    public class Sym
    {
        /// <summary>
        /// XmlText puts the number in the element's own text instead of a child element, so a Sym
        /// element whose text is 5 reads back as SymValue 5.
        /// </summary>
        [XmlText]
        public Int64 SymValue { get; set; }
    }
    
    [Serializable]
    public class Air
    {
        public List<Freq> ATVFrequencies { get; set; }
        public List<Freq> DTVFrequencies { get; set; }

        /// <summary>
        /// Both lists start empty, so code can add to them or loop over them without null checks.
        /// </summary>
        public Air()
        {
            ATVFrequencies = new List<Freq>();
            DTVFrequencies = new List<Freq>();
        }
    }

    [Serializable]
    public class Cable
    {
        public List<Freq> CATVFrequencies { get; set; }
        public List<Freq> CDTVFrequencies { get; set; }

        public Cable()
        {
            CATVFrequencies = new List<Freq>();
            CDTVFrequencies = new List<Freq>();
        }
    }

    [Serializable]
    public class TizenDRM
    {
        /// <summary>
        /// String properties left null are usually left out of the XML when it is written.
        /// </summary>
        public string Scheme { get; set; }
        public string CompanyName { get; set; }
        public string IP { get; set; }
    }

    [Serializable]
    public class Information
    {
        public string Year { get; set; }
        public string Region { get; set; }
        public string Series { get; set; }
        public string Model { get; set; }
        public string SWName { get; set; }
        public string Panel { get; set; }
        public string LocalSet { get; set; }
        public string Tizen { get; set; }
    }

    /// <summary>
    /// XmlRoot names the root element Configuration instead of the class name.
    /// </summary>
    [XmlRoot("Configuration")]
    public class TizenXMLConfiguration
    {
        public Information Information { get; set; }

        public Hospitality Hospitality { get; set; }

        public ChannelMap ChannelMap { get; set; }

        public PTC PTCAir { get; set; }

        public PTC PTCCable { get; set; }

        public string Ticker { get; set; }

        public string SSDAT { get; set; }

        public string PLDAT { get; set; }
        public string IPG { get; set; }
       
        public string IPGXML { get; set; }
        
        public string Logo { get; set; }
        
        public string ServerIPSetting { get; set; }

        public string ServerHMSSetting { get; set; }

        public TizenDRM DRM { get; set; }
    }

    public enum ControlType
    {
        /// <summary>
        /// Later members count up from 0, so POPUP is 6.
        /// </summary>
        DROPDOWN = 0,
        NUMERICUPDOWN,
        LABEL,
        LISTVIEW,
        RADIOBUTTON,
        TEXTBOX,
        POPUP,
    }

    public enum TizenModulation
    {
        /// <summary>
        /// Members after UNKNOWN count up from 0, so QAM16 is 0 and AUTO_QAM is 21.
        /// </summary>
        MODULATION_TYPE_UNKNOWN = -1,
        MODULATION_TYPE_QAM16,
        MODULATION_TYPE_QAM64,
        MODULATION_TYPE_QAM128,
        MODULATION_TYPE_QAM256,
        MODULATION_TYPE_VSB8,
        MODULATION_TYPE_VSB16,
        MODULATION_TYPE_NTSC,
        MODULATION_TYPE_QPSK,
        MODULATION_TYPE_PAL,
        MODULATION_TYPE_DMBT,
        MODULATION_TYPE_OFDM,
        MODULATION_TYPE_ISDB_T,
        MODULATION_TYPE_ISDB_S,
        MODULATION_TYPE_GB_S,
        MODULATION_TYPE_GB_M,
        MODULATION_TYPE_QAM32,
        MODULATION_TYPE_8PSK,
        MODULATION_TYPE_16APSK,
        MODULATION_TYPE_32APSK,
        MODULATION_TYPE_OFDM_T2,
        MODULATION_TYPE_ATSC3,
        MODULATION_TYPE_AUTO_QAM,
        MODULATION_TYPE_MAX = 21
    }

    public enum EPGModulation
    {
        /// <summary>
        /// Each value matches the number in its name, so casting 64 gives MODULATION_TYPE_64QAM.
        /// </summary>
        MODULATION_TYPE_8VSB = 8,
        MODULATION_TYPE_64QAM = 64,
        MODULATION_TYPE_256QAM = 256
    }

    public enum EPGEnum
    {
        LANSATRA,
        ROVI,
        OTHERS
    }

    public enum EPGROOMTYPE
    {        
        /// <summary>
        /// DEFAULT is 0 and is also default(EPGROOMTYPE); RF is 4.
        /// </summary>
        DEFAULT,
        PUBLIC,
        ROOMTYPE3,
        HOTELROOM,
        RF
    }
}
