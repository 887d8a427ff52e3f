/*
 * Reads and saves ATSC cable analog channels through a data object that SetDataObject must set
 * first. Before saving, each channel's frequency is filled in from the Cable section of an XML
 * frequency table keyed by PTC. The two power-on methods convert between a PTC and a display
 * number by searching the analog cable channel list of a ChannelMap. They return an empty string
 * or "0,0" when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class ATSCCatv : ICATV
    {

        #region Properties
        AbstractDataObject dataObject;

        #endregion

        #region Exposed Methods
        public void SetDataObject(AbstractDataObject abstractDataObject)
        {
            dataObject = abstractDataObject;
        }
        #endregion

        #region Implementable methods
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                var resultValue = dataObject.GetCATV();
                return resultValue;
            }
            catch
            {
                throw new TizenException("ATSC CATV get data from database error.");
            }
        }

        /// <summary>
        /// Returns a new empty list whatever localSet holds.
        /// </summary>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> list = null;
            try
            {
                list = new List<Freq>();
            }
            catch
            {
                throw new TizenException("ATSC CATV Frequency error.");
            }
            return list;
        }

        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                var resultValue = new List<TizenChannelMapEntity>();
                var saveValue = channelMapCollection.ConvertAll(b => (TizenATSCAnalog)b);
                // The table is read from disk on every save; a missing or malformed file throws
                // and is reported as a TizenException.
                XDocument xDoc = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\ATSCPTCFrequency.xml");
                // This query is lazy, so it is evaluated again for each channel and for each Any
                // and Where call.
                var qFreq = xDoc.Descendants("Frequencies").Descendants("Cable").Descendants("Freq");
                foreach (var ch in saveValue)
                {
                    // A channel with no PTC throws here, which aborts the whole save.
                    long ptc = ch.PTC.Value;
                    // The first Freq element whose PTC attribute equals the channel's PTC supplies
                    // the frequency; channels without a match keep their current Frequency. A
                    // non-numeric attribute or element value throws and aborts the save.
                    if (qFreq.Any(d => d.Attribute("PTC") != null && Convert.ToInt32(d.Attribute("PTC").Value) == ptc))
                    {
                        var q = qFreq.Where(d => d.Attribute("PTC") != null && Convert.ToInt32(d.Attribute("PTC").Value) == ptc).FirstOrDefault();
                        if (q != null)
                            ch.Frequency = Convert.ToInt32(q.Value);
                    }
                }
                resultValue = saveValue.ConvertAll(d => (TizenChannelMapEntity)d);
                dataObject.SaveCATV(resultValue);
            }
            catch
            {
                throw new TizenException("ATSC CATV save in database error.");
            }
        }

        /// <summary>
        /// Returns the display number of the first analog cable channel whose PTC equals value; for
        /// example, PTC 5 with display number 12 gives "12". No match, an empty list or a null
        /// anywhere along the channelMap path gives an empty string.
        /// </summary>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenATSCAnalog> listValue = null;
            var outputValue = string.Empty;
            try
            {
                listValue = channelMap.atsc.atscCable.AtscCableAnalog.AnalogChannel;
                outputValue = string.Empty;
                if (listValue != null && listValue.Count > 0)
                {
                    if (listValue.Any(d => d.PTC == value))
                    {
                        var listValue1 = listValue.Where(d => d.PTC == value).FirstOrDefault();
                        if (listValue1 != null)
                        {
                            outputValue = listValue1.DisplayNumber.ToString();
                        }
                    }  
                }
            }
            catch
            {
                outputValue = string.Empty;
            }
            return outputValue;
        }

        /// <summary>
        /// Inverse of LoadPowerOnChannel: parses value as a number, finds the first analog channel
        /// with that display number and returns "PTC,MinorNumber". For example, "12" gives "5,0"
        /// when that channel has PTC 5 and minor number 0.
        /// </summary>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            var switchValue = 0;
            var minorNumber = "0";
            List<TizenATSCAnalog> listValue = null;
            try
            {
                listValue = channelMap.atsc.atscCable.AtscCableAnalog.AnalogChannel;
                if (listValue != null && listValue.Count() > 0)
                {
                    if (listValue.Any(d => d.DisplayNumber == Convert.ToInt64(value)))
                    {
                        var resultValue = listValue.Where(d => d.DisplayNumber == Convert.ToInt64(value)).FirstOrDefault();
                        if (resultValue != null)
                        {
                            switchValue = (int)resultValue.PTC;
                            minorNumber = resultValue.MinorNumber.ToString();
                        }
                    }  
                }
            }
            catch
            {
                // Not to do.
            }
            // A non-numeric value or no matching channel leaves the defaults, so the result is
            // then "0,0".
            var outputValue = switchValue.ToString() + "," + minorNumber;
            return outputValue;
        }
        #endregion
    }
}
