/*
 * Handles ATSC digital (DTV) channel maps: it reads and saves channel lists through the data
 * object given to SetDataObject, and converts the stored power-on channel between a packed integer
 * and the "major-minor" display text. SetDataObject must run first, or the data calls fail and are
 * rethrown as TizenException. SaveChannel fills in each channel's Frequency from an XML table
 * before saving. LoadPowerOnChannel and SavePowerOnChannel do inverse jobs on the same
 * DigitalChannel list: one unpacks PTC and program number to find the display numbers, the other
 * finds a channel by display numbers and packs them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
   public class ATSCDtv : IDTV
    {
        private AbstractDataObject dataObject;
        public void SetDataObject(AbstractDataObject abstractDataObject)
        {
            this.dataObject = abstractDataObject;
        }
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                return this.dataObject.GetDTV();
            }
            catch
            {
                throw new TizenException("ATSC DTV get data from database error.");
            }
        }
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> result = null;
            try
            {
                result = new List<Freq>();
            }
            catch
            {
                throw new TizenException("ATSC DTV Frequency error.");
            }
            return result;
        }
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                List<TizenChannelMapEntity> list = new List<TizenChannelMapEntity>();
                // Every entity must really be a TizenATSCDigital; one of another type makes the
                // cast throw, and the whole save fails as a TizenException.
                List<TizenATSCDigital> list2 = channelMapCollection.ConvertAll((TizenChannelMapEntity b) => (TizenATSCDigital)b);
                // The XML file is read again on every save, from the Frequencies folder beside the
                // application assembly.
                XDocument xDocument = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\ATSCPTCFrequency.xml");
                // The lookup table is taken from the Freq elements under Frequencies/Analog; each
                // element carries a PTC attribute and its frequency as text.
                IEnumerable<XElement> elements_freqctv = xDocument.Descendants("Frequencies").Descendants("Analog").Descendants("Freq");
                foreach (TizenATSCDigital current in list2)
                {
                    // A channel whose PTC is null throws here and aborts the whole save, including
                    // channels already handled.
                    long ptc = current.PTC.Value;
                    if (elements_freqctv.Any((XElement d) => d.Attribute("PTC") != null && Convert.ToInt32(d.Attribute("PTC").Value) == ptc))
                    {
                        XElement xElement = elements_freqctv.Where((XElement d) => d.Attribute("PTC") != null && Convert.ToInt32(d.Attribute("PTC").Value) == ptc).FirstOrDefault<XElement>();
                        if (xElement != null)
                        {
                            // Only channels whose PTC matches a table entry get a new Frequency;
                            // the others keep the value they came with.
                            current.Frequency = new long?((long)Convert.ToInt32(xElement.Value));
                        }
                    }
                }
                // The same objects, now carrying their updated frequencies, are handed back to the
                // data object as base entities.
                list = list2.ConvertAll<TizenChannelMapEntity>((TizenATSCDigital d) => d);
                this.dataObject.SaveDTV(list);
            }
            catch
            {
                throw new TizenException("ATSC DTV save in database error.");
            }
        }
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenATSCDigital> list = null;
            string result = string.Empty;
            try
            {
                list = channelMap.atsc.AtscAir.AtscAirDigital.DigitalChannel;
                result = string.Empty;
                if (list != null && list.Count<TizenATSCDigital>() > 0)
                {
                    // The low 16 bits of value hold the PTC and the high 16 bits the program
                    // number; for example 196641 (0x00030021) gives PTC 33 and program number 3.
                    ushort ptc = (ushort)((long)value & 65535L);     // PTC
                    ushort programNumber = (ushort)((value & 4294901760L) >> 16);      //ProgramNumber
                    if (list.Any((TizenATSCDigital d) => d.PTC == ptc && d.ProgramNumber == programNumber))
                    {
                        TizenATSCDigital tizenATSCDigital = list.Where((TizenATSCDigital d) => d.PTC == ptc && d.ProgramNumber == programNumber).FirstOrDefault<TizenATSCDigital>();
                        if (tizenATSCDigital != null)
                        {
                            // The match is returned as "DisplayNumber1-DisplayNumber2", such as
                            // "7-2"; no match or any error gives an empty string.
                            result = tizenATSCDigital.DisplayNumber1.ToString() + "-" + tizenATSCDigital.DisplayNumber2.ToString();
                        }
                    }
                }
            }
            catch
            {
                result = string.Empty;
            }
            return result;
        }
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            int powerOnChannel = 0;
            string minorNumber = "0";
            List<TizenATSCDigital> list = null;
            try
            {
                list = channelMap.atsc.AtscAir.AtscAirDigital.DigitalChannel;
                if (list != null && list.Count<TizenATSCDigital>() > 0)
                {
                    // The text is split at its last "-", so "7-2" gives 7 and 2; without a "-"
                    // Substring throws and the result falls back to "0,0".
                    int displayNumber = Convert.ToInt32(value.Substring(0, value.LastIndexOf("-")));
                    int displayNumber2 = Convert.ToInt32(value.Substring(value.LastIndexOf("-") + 1));
                    if (list.Any((TizenATSCDigital d) => d.DisplayNumber1 == (long)displayNumber && d.DisplayNumber2 == (long)displayNumber2))
                    {
                        // If several channels share the same display numbers, the last one in the
                        // list is used.
                        TizenATSCDigital tizenATSCDigital = list.Where((TizenATSCDigital d) => d.DisplayNumber1 == (long)displayNumber && d.DisplayNumber2 == (long)displayNumber2).LastOrDefault<TizenATSCDigital>();
                        if (tizenATSCDigital != null)
                        {
                            int ptc = (int)tizenATSCDigital.PTC.Value;   // PTC
                            int programNumber = (int)tizenATSCDigital.ProgramNumber.Value;  // ProgramNumber

                            // Packs the numbers the way LoadPowerOnChannel unpacks them: program
                            // number 3 and PTC 33 give 3*65536+33 = 196641.
                            powerOnChannel = (programNumber << 16) + ptc;
                            minorNumber = tizenATSCDigital.MinorNumber.ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            // The result is "packed,minor", for example "196641,2"; with no match or on any error
            // it stays "0,0".
            string result = powerOnChannel.ToString() + "," + minorNumber;
            return result;
        }
    }
}
