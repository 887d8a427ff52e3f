using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HotelBackend.Tizen.Entity
{
    [Serializable]
    public class Hospitality
    {
        public Hospitality()
        {
            ItemList=new List<TizenHospitalityMenu>();
        }

        [XmlArray("ItemList")]
        [XmlArrayItem("Item")]
        public List<TizenHospitalityMenu> ItemList { get; set; }
    }

    /// <summary>
    /// To list out all the hospitality id values with its associated value.
    /// </summary>
    [Serializable]
    public class TizenHospitalityMenu
    {
        /// <summary>
        /// To get the id of special values.
        /// </summary>
        [XmlElement("ID")]
        public int SpecialId { get; set; }

        /// <summary>
        /// To get selected value.
        /// </summary>
        [XmlElement("Value")]
        public string SelectedValue { get; set; }
    }

    [Serializable]
    public class TizenHospitalityVconf
    {
        public Dictionary<string, TizenHospitalityconfValue> confList = new Dictionary<string, TizenHospitalityconfValue>();
    }

    [Serializable]
    public class TizenHospitalityconfValue
    {
        public KeyValuePair<string, object> valueItem { get; set; }
    }
}
