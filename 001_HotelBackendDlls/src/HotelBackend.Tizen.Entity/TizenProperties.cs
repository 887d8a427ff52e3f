using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HotelBackend.Tizen.Entity
{
    [Serializable]
    public class ChannelProperties
    {
        public ChannelProperties()
        {
            AirExternal = AirDigital = AirAnalog = (byte)0;
            CableExternal = CableDigital = CableAnalog = (byte)0;
            IPDigital = SatelliteExternal = SatelliteDigital = SatelliteAnalog = (byte)0;
        }

        [XmlElement("Air-Analog")]
        public byte AirAnalog { get; set; }

        [XmlElement("Air-Digital")]
        public byte AirDigital { get; set; }

        [XmlElement("Air-External")]
        public byte AirExternal { get; set; }

        [XmlElement("Cable-Analog")]
        public byte CableAnalog { get; set; }

        [XmlElement("Cable-Digital")]
        public byte CableDigital { get; set; }

        [XmlElement("Cable-External")]
        public byte CableExternal { get; set; }

        [XmlElement("Satellite-Analog")]
        public byte SatelliteAnalog { get; set; }

        [XmlElement("Satellite-Digital")]
        public byte SatelliteDigital { get; set; }

        [XmlElement("Satellite-External")]
        public byte SatelliteExternal { get; set; }

        [XmlElement("IPDigital")]
        public byte IPDigital { get; set; }

        #region ShouldSerialize Methods
        public bool ShouldSerializeIPDigital()
        {
            return IPDigital > 0;
        }

        #endregion
    }

    [Serializable]
    public class Freq
    {
        [XmlAttribute("PTC")]
        public int PTC { get; set; }

        [XmlAttribute("Dummy")]
        public short Dummy { get; set; }

        [XmlText]
        public double FreqValue { get; set; }

        #region ShouldSerialize Methods
        public bool ShouldSerializePTC()
        {
            return this.PTC >= 0 ? true : false;
        }

        public bool ShouldSerializeDummy()
        {
            return Dummy > 0;
        }
        #endregion
    }

    [Serializable]
    public class Input
    {
        [XmlText]
        public string Text { get; set; }
    }

    [Serializable]
    public class Parameters
    {
        public Satellite Satellite { get; set; }
        public Air Air { get; set; }
        public Cable Cable { get; set; }
        public Parameters()
        {
            this.Air = new Air();
            this.Cable = new Cable();
            this.Satellite = new Satellite();
        }
    }

    [Serializable]
    public class Properties
    {
        public String Type
        {
            get;
            set;
        }
        public String Smart
        {
            get;
            set;
        }
        public String Tizen
        {
            get;
            set;
        }

        public ChannelProperties Channel { get; set; }
        public Parameters parameters;

        public List<Input> ExternalInputs { get; set; }

        public System.Xml.XmlElement FactoryInfo { get; set; }

        public Properties()
        {
            Channel = new ChannelProperties();
            parameters = new Parameters();
            ExternalInputs = new List<Input>();
        }
    }

    public class PropertiesConstant
    {
    }

    [Serializable]
    public class PTC
    {
        public PTC()
        {
            this.Freq = new List<Freq>();
        }
        public List<Freq> Freq
        {
            get;
            set;
        }

        #region ShouldSerialize Methods
        public bool ShouldSerializeFreq()
        {
            return this.Freq != null && this.Freq.Count > 0 ? true : false;
        }
        #endregion
    }

    [Serializable]
    public class SatelliteInfo
    {
        [XmlAttribute("ID")]
        public int ID { get; set; }

        [XmlText]
        public string Name { get; set; }
    }

    [Serializable]
    public class Satellite
    {
        public List<SatelliteInfo> Satellites { get; set; }
        public List<Freq> Frequencies { get; set; }
        public List<Sym> SymbolRates { get; set; }

        public Satellite()
        {
            Satellites = new List<SatelliteInfo>();
            Frequencies = new List<Freq>();
            SymbolRates = new List<Sym>();
        }
    }
}
