using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace HotelBackend.Tizen.Entity
{
    public class TizenModelInformation
    {
        public string ModelRegion;
        public string ModelName;
        public string ModelSoftWareName;
        public string ModelYear;
        public string ModelSeries;
        public string ModelPanelSize;
        public string Modelstandard;
        public string ModelLocalSet;
        public string ModelConfiguration;
        public Boolean IsSmart;
        public Boolean IsSatellite;
        public string TunnerValue;
    }

    [Serializable]
    public class EPGGenre
    {
        [XmlElement("GenreID")]
        public string Id;
        [XmlElement("GenreName")]
        public string Name;
    }

    [Serializable]
    public class EPGProgrammGuide
    {
        [XmlElement("PChannelID")]
        public string ChannelId = "0";

        [XmlElement("PGenreID")]
        public string GenreId = "0";

        [XmlIgnore]
        public string ChannelName = String.Empty;

        [XmlElement("StartTime")]
        public string StartTime = "0";

        [XmlElement("Duration")]
        public string Duration = "0";

        [XmlElement("Synopsis")]
        public string Synopsis = String.Empty;

        [XmlElement("Rating")]
        public string Rating = String.Empty;

        [XmlElement("ProgramTitle")]
        public string ShowTitle = String.Empty;

    }

    [XmlRoot("EPG")]
    public class TizenEPGConfiguration
    {
        [XmlElement("GenreInfo")]
        public GenreInfo genreInfo { get; set; }

        [XmlArray("Data")]
        [XmlArrayItem("Channel")]
        public List<EPGData> epgData { get; set; }


    }

    [Serializable]
    public class GenreInfo
    {
        public int GenreCount;

        [XmlElement("GenreListID")]
        public XmlDocument GenreList;

    }

    public class EPGData
    {
        public long ChannelID;

        public int AnteenaType;

        public long ProgramNo;

        public long PTC;

        public long ProgramCount;

        [XmlElement("ProgramInfo")]
        public List<EPGProgrammGuide> ProgramInfo { get; set; }
    }
}
