/*
 * Reads and saves ATSC cable digital channels through a data object that SetDataObject must set
 * first. Each channel is identified by a PTC together with a program number. Before saving,
 * frequencies are filled in by PTC from the Cable section of the same XML table used for analog
 * cable. The power-on methods convert between one integer that packs both identifiers and a
 * display string of the form "DisplayNumber1-DisplayNumber2".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class ATSCCdtv : ICDTV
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
                var resultValue = dataObject.GetCDTV();
                return resultValue;
            }
            catch
            {
                throw new TizenException("ATSC CDTV get data from database error.");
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
                throw new TizenException("ATSC CDTV Frequency error.");
            }
            return list;
        }

        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                var resultValue = new List<TizenChannelMapEntity>();
                var saveValue = channelMapCollection.ConvertAll(b => (TizenATSCDigital)b);
                // The table is read on every save; a missing file or a non-numeric value is
                // reported as a TizenException.
                XDocument xDoc = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\ATSCPTCFrequency.xml");
                var qFreq = xDoc.Descendants("Frequencies").Descendants("Cable").Descendants("Freq");
                foreach (var ch in saveValue)
                {
                    // A channel with no PTC throws here and aborts the whole save.
                    long ptc = ch.PTC.Value;
                    if (qFreq.Any(d => d.Attribute("PTC") != null && Convert.ToInt32(d.Attribute("PTC").Value) == ptc))
                    {
                        // The first matching Freq element supplies the frequency; channels without
                        // a match keep their current value.
                        var q = qFreq.Where(d => d.Attribute("PTC") != null && Convert.ToInt32(d.Attribute("PTC").Value) == ptc).FirstOrDefault();
                        if (q != null)
                            ch.Frequency = Convert.ToInt32(q.Value);
                    }
                }
                resultValue = saveValue.ConvertAll(d => (TizenChannelMapEntity)d);
                dataObject.SaveCDTV(resultValue);
            }
            catch
            {
                throw new TizenException("ATSC CDTV save in database error.");
            }
        }

        /// <summary>
        /// value carries the PTC in its low 16 bits and the program number in its high 16 bits.
        /// </summary>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenATSCDigital> listValue = null;
            string outputValue = string.Empty;
            try
            {
                listValue = channelMap.atsc.atscCable.AtscCableDigital.DigitalChannel;
                outputValue = string.Empty;
                if (listValue != null && listValue.Count() > 0)
                {
                    var ptc = (ushort)(value & 0xFFFF);
                    // For example, 196641 (0x30021) splits into PTC 33 and program number 3. The
                    // first channel matching both values then gives a result such as "7-2".
                    var programNumber = (ushort)((value & 0xFFFF0000) >> 16);
                    if (listValue.Any(d => d.PTC == ptc && d.ProgramNumber == programNumber))
                    {
                        var listValue1 = listValue.Where(d => d.PTC == ptc && d.ProgramNumber == programNumber).FirstOrDefault();
                        if (listValue1 != null)
                        {
                            outputValue = listValue1.DisplayNumber1.ToString() + "-" + listValue1.DisplayNumber2.ToString();
                        }
                    }
                }
            }
            catch
            {
                // Any exception, such as a null part of the channelMap path, yields an empty
                // string, the same result as no match.
                outputValue = string.Empty;
            }
            return outputValue;
        }

        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            var switchValue = 0;
            string minorNumber = "0";
            List<TizenATSCDigital> listValue = null;
            try
            {
                listValue = channelMap.atsc.atscCable.AtscCableDigital.DigitalChannel;
                if (listValue != null && listValue.Count() > 0)
                {
                    // Splits at the last '-', so "7-2" gives 7 and 2. A value without '-' makes
                    // Substring throw, and the catch leaves the result as "0,0".
                    int displayNumber1 = Convert.ToInt32(value.Substring(0, value.LastIndexOf("-")));
                    int displayNumber2 = Convert.ToInt32(value.Substring(value.LastIndexOf("-") + 1));
                    if (listValue.Any(d => d.DisplayNumber1 == displayNumber1 && d.DisplayNumber2 == displayNumber2))
                    {
                        // When several channels share these display numbers, the last one is used,
                        // whereas LoadPowerOnChannel takes the first match.
                        var resultValue = listValue.Where(d => d.DisplayNumber1 == displayNumber1 && d.DisplayNumber2 == displayNumber2).LastOrDefault();
                        if (resultValue != null)
                        {
                            var ptc = (int)resultValue.PTC;
                            var programNumber = (int)resultValue.ProgramNumber;
                            // Packs the layout that LoadPowerOnChannel unpacks: program 3 and PTC
                            // 33 give (3 << 16) + 33 = 196641.
                            switchValue = (programNumber << 16) + ptc;
                            minorNumber = resultValue.MinorNumber.ToString();
                        }
                        else
                        {
                            switchValue = 0;
                            minorNumber = "0";
                        }
                    }
                }
            }
            catch
            {

            }
            // The result is "switchValue,MinorNumber", or "0,0" when nothing matched or parsing
            // failed.
            var outputValue = switchValue.ToString() + "," + minorNumber;
            return outputValue;
        }
        #endregion
    }
}
