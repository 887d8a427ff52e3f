/*
 * Reads, saves and maps ATSC analog channels for the ATV slot. SetDataObject must be called first,
 * since GetChannelData and SaveChannel both go through the stored data object. SaveChannel fills
 * each channel's Frequency from an XML table keyed by PTC before saving. LoadPowerOnChannel and
 * SavePowerOnChannel work in opposite directions over the analog channel list of a ChannelMap: one
 * turns a PTC into a display number, the other turns a display number into a "PTC,Minor" string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// 
    /// </summary>
    public class ATSCAtv : IATV
    {
        /// <summary>
        /// 
        /// </summary>
        private AbstractDataObject dataObject;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="abstractDataObject"></param>
        public void SetDataObject(AbstractDataObject abstractDataObject)
        {
            // The other methods that touch the data object use this reference as stored; none of
            // them check it for null.
            dataObject = abstractDataObject;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                // Any failure here, including a NullReferenceException when no data object was
                // set, is caught and replaced by the fixed TizenException below.
                return dataObject.GetATV();
            }
            catch
            {
            }
            // Reached only when GetATV threw, because a successful call has already returned.
            throw new TizenException("ATSC ATV get data from database error.");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="localSet"></param>
        /// <returns></returns>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> freqCollection = null;
            try
            {
                // The list is always new and empty, so callers get zero Freq entries.
                freqCollection = new List<Freq>();
            }
            catch
            {
                throw new TizenException("ATSC ATV Frequency error.");
            }
            return freqCollection;
        }

        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                List<TizenChannelMapEntity> atv = new List<TizenChannelMapEntity>();
                // Every entry must really be a TizenATSCAnalog; any other type throws
                // InvalidCastException, which ends up as the save error below.
                List<TizenATSCAnalog> analogProg = channelMapCollection.ConvertAll(d => (TizenATSCAnalog)d);
                // The table is read from the application directory on each call, under
                // Frequencies/ATSCPTCFrequency.xml with this system's separator.
                XDocument doc = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + TizenConstant.ATSCFrequencyFolder);
                IEnumerable<XElement> frequncyElements = doc.Descendants("Frequencies").Descendants("Analog").Descendants("Freq");
                foreach (TizenATSCAnalog program in analogProg)
                {
                    // PTC.Value throws when PTC is null, so one channel without a PTC makes the
                    // whole save fail and nothing is saved.
                    long ptc = program.PTC.Value;
                    // The first Freq element whose PTC attribute equals the channel's PTC wins.
                    // For example, a channel with PTC 7 and an element PTC="7" takes that
                    // element's integer text as its Frequency. Channels with no matching element
                    // keep their old Frequency.
                    if (frequncyElements.Any(d => d.Attribute("PTC") != null && Convert.ToInt32(d.Attribute("PTC").Value) == ptc))
                    {
                        XElement element = frequncyElements.Where(d => d.Attribute("PTC") != null && Convert.ToInt32(d.Attribute("PTC").Value) == ptc).FirstOrDefault();
                        if (element != null)
                            program.Frequency = Convert.ToInt32(element.Value);
                    }
                }
                // The casts back to the base type keep the same objects, now carrying their
                // updated frequencies.
                atv = analogProg.ConvertAll(d => (TizenChannelMapEntity)d);
                dataObject.SaveATV(atv);
            }
            catch (Exception)
            {
                throw new TizenException("ATSC ATV save in database error.");
            }
        }

        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenATSCAnalog> tizenATSCAnalogCollection = null;
            string sPowerOnChannel = string.Empty;
            try
            {
                // A null anywhere along this chain is caught below and gives an empty result.
                tizenATSCAnalogCollection = channelMap.atsc.AtscAir.AtscAirAnalog.AnalogChannel;
                sPowerOnChannel = string.Empty;
                if (tizenATSCAnalogCollection != null && tizenATSCAnalogCollection.Count > 0)
                {
                    // Example: with value 5 and a channel whose PTC is 5 and DisplayNumber is 12,
                    // the method returns "12". With no match, it returns an empty string.
                    if (tizenATSCAnalogCollection.Any(d => d.PTC == value))
                    {
                        TizenATSCAnalog analog = tizenATSCAnalogCollection.Where(d => d.PTC == value).FirstOrDefault();
                        if (analog != null)
                        {
                            sPowerOnChannel = analog.DisplayNumber.ToString();
                        }
                    }
                }
            }
            catch
            {
                sPowerOnChannel = string.Empty;
            }
            return sPowerOnChannel;
        }

        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            int PTC = 0;
            // These defaults make the result "0,0" when the list is empty, nothing matches, or
            // value is not numeric. In the last case Convert.ToInt64 throws and the empty catch
            // swallows it.
            string MinorID = "0";
            List<TizenATSCAnalog> tizenATSCAnalogCollection = null;
            try
            {
                tizenATSCAnalogCollection = channelMap.atsc.AtscAir.AtscAirAnalog.AnalogChannel;
                if (tizenATSCAnalogCollection != null && tizenATSCAnalogCollection.Count() > 0)
                {
                    // Example: value "12" matching a channel with PTC 5 and MinorNumber 0 gives
                    // "5,0".
                    if (tizenATSCAnalogCollection.Any(d => d.DisplayNumber == Convert.ToInt64(value)))
                    {
                        TizenATSCAnalog analog = tizenATSCAnalogCollection.Where(d => d.DisplayNumber == Convert.ToInt64(value)).FirstOrDefault();
                        if (analog != null)
                        {
                            PTC = (int)analog.PTC.Value;

                            MinorID = analog.MinorNumber.ToString();
                        }
                    }
                }
            }
            catch { }

            // The string is always built, so callers cannot tell a real "0,0" from a lookup that
            // failed.
            string powerOnChannel = PTC.ToString() + TizenConstant.Comma + MinorID;
            return powerOnChannel;
        }
    }
}
