/*
 * Reads and saves the DVBAtv channel list through the data object given to SetDataObject, which
 * must be called before GetChannelData or SaveChannel. Frequency builds one region's frequency
 * list from an XML file under the application path. LoadPowerOnChannel and SavePowerOnChannel
 * convert between a packed power-on value and a channel number by searching the DvbAirAnalog
 * channel list of a ChannelMap. The save side puts the typed number above bit 16 and the matched
 * PTC in the low 16 bits, and the load side reads only those low bits back.
 */
using HotelBackend.Tizen.Entity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace HotelBackend.Tizen2018.BLL
{
    /// <summary>
    /// DVB atv business class
    /// </summary>
    public class DVBAtv : IATV
    {
        /// <summary>
        /// dataObject holder
        /// </summary>
        private AbstractHotelDataObject dataObject;

        /// <summary>
        /// set data Object
        /// </summary>
        /// <param name="abstractDataObject">data object</param>
        public void SetDataObject(AbstractHotelDataObject abstractDataObject)
        {
            this.dataObject = abstractDataObject;
        }

        /// <summary>
        /// Get DVB Channel List
        /// </summary>
        /// <returns>TV Channel Map Collection</returns>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                // Any failure is rethrown as a TizenException without the original exception
                // attached. This includes a null data object when SetDataObject was never called.
                return this.dataObject.GetATV();
            }
            catch (Exception)
            {
                throw new TizenException("DVB ATV get data from database error.");
            }
        }

        /// <summary>
        /// Get Frequency
        /// </summary>
        /// <param name="localSet">local set</param>
        /// <returns>Freq collection</returns>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> Collection = new List<Freq>();

            try
            {
                // The file is read on every call. A missing or malformed file, or Freq text or a
                // PTC attribute that is not a number, fails the whole call with the TizenException
                // below, so no partial list is returned.
                XDocument doc = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\Frequencies.xml");
                // Selects every Region whose Name attribute equals localSet exactly, with case
                // counting, and gathers the Freq elements under their ATV children. If no Region
                // matches, an empty list is returned.
                var freqs = doc.Descendants("Region")
                              .Where(x => x.Attribute("Name") != null && x.Attribute("Name").Value == localSet)
                              .Descendants("ATV").Descendants("Freq");

                if (freqs != null)
                {
                    foreach (var item in freqs)
                    {
                        // Both values are parsed with the invariant culture, so a dot decimal is
                        // read the same way on any machine locale. For example, a Freq with PTC
                        // attribute 2 and text 48.25 gives PTC 2 and FreqValue 48.25. A Freq with
                        // no PTC attribute gets PTC 0.
                        Collection.Add(new Freq
                        {
                            PTC = item.Attribute("PTC") != null ? Convert.ToInt32(item.Attribute("PTC").Value, CultureInfo.InvariantCulture) : 0,
                            FreqValue = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture),
                        });
                    }
                }

            }
            catch (Exception)
            {
                throw new TizenException("DVB ATV Frequency error.");
            }

            return Collection;
        }

        /// <summary>
        /// Save DVB Channel Data
        /// </summary>
        /// <param name="channelMapCollection"></param>
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                this.dataObject.SaveATV(channelMapCollection);
            }
            catch (Exception)
            {
                throw new TizenException("DVB ATV save in database error.");
            }
        }

        /// <summary>
        /// Load PowerOnChannel
        /// </summary>
        /// <param name="channelMap">channel map entity</param>
        /// <param name="value">PTCNo</param>
        /// <returns>el.ChannelNo Num</returns>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenDVBAnalog> ChannelInfoList = null;
            string majorNum = string.Empty;
            try
            {
                // Only the low 16 bits hold the PTC, matching the packing in SavePowerOnChannel.
                // For example, 327701 is 5 shifted left by 16 plus 21, so ptcno is 21.
                ushort ptcno = (ushort)(value & 0xFFFF);
                ChannelInfoList = channelMap.dvb.dvbAir.DvbAirAnalog.AnalogChannel;
                majorNum = string.Empty;
                // The first channel whose PTC equals ptcno supplies the result. No list, no match
                // or any exception gives an empty string.
                if (ChannelInfoList != null && ChannelInfoList.Count > 0 && ChannelInfoList.Any(d => d.PTC.HasValue && d.PTC == ptcno))
                {
                    TizenDVBAnalog ele = ChannelInfoList.Where(d => d.PTC.HasValue && d.PTC == ptcno).FirstOrDefault();
                    if (ele != null)
                    {
                        // A matched channel whose MajorNumber has no value converts to 0, so the
                        // result is "0" rather than empty.
                        majorNum = Convert.ToInt64(ele.MajorNumber).ToString();
                    }
                }
            }
            catch
            {
                majorNum = string.Empty;
            }

            return majorNum;
        }

        /// <summary>
        /// Save PowerOnChannel
        /// </summary>
        /// <param name="channelMap">channel map entity</param>
        /// <param name="value">PTCNo</param>
        /// <returns>[PTCNo,Source]</returns>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            List<TizenDVBAnalog> ChannelInfoList = null;
            string ChannelNumberFormat = string.Empty;
            long fullPTC;
            long powerOnChannel;
            string MinorNum;

            try
            {
                ChannelInfoList = channelMap.dvb.dvbAir.DvbAirAnalog.AnalogChannel;
                ChannelNumberFormat = string.Empty;
                fullPTC = 0;
                powerOnChannel = 0;
                MinorNum = "0";

                // A null or empty value returns an empty string. A value that is not a whole
                // number makes Convert.ToInt64 or int.Parse throw, and the catch turns that into
                // an empty string too.
                if (value != null && value != string.Empty)
                {
                    // A match on MajorNumber or DisplayNumber wins over ProgramNumber, which is
                    // tried only when neither matches. In each case the first matching channel in
                    // list order is used.
                    if (ChannelInfoList != null
                        && ChannelInfoList.Count > 0 && ChannelInfoList.Any(d => (d.MajorNumber.HasValue && d.MajorNumber == Convert.ToInt64(value)) || (d.DisplayNumber.HasValue && d.DisplayNumber == Convert.ToInt64(value))))
                    {
                        TizenDVBAnalog ele = ChannelInfoList.Where(d => (d.MajorNumber.HasValue && d.MajorNumber == Convert.ToInt64(value)) || (d.DisplayNumber.HasValue && d.DisplayNumber == Convert.ToInt64(value))).FirstOrDefault();
                        if (ele != null)
                        {
                            fullPTC = Convert.ToInt64(ele.PTC);
                            MinorNum = ele.MinorNumber.ToString();
                        }
                    }
                    else if (ChannelInfoList != null && ChannelInfoList.Count > 0 && ChannelInfoList.Any(d => d.ProgramNumber == Convert.ToInt64(value)))
                    {
                        TizenDVBAnalog ele = ChannelInfoList.Where(d => d.ProgramNumber == Convert.ToInt64(value)).FirstOrDefault();
                        if (ele != null)
                        {
                            fullPTC = Convert.ToInt64(ele.PTC);
                            MinorNum = ele.MinorNumber.ToString();
                        }
                    }
                    // The typed number is shifted into the upper bits and the PTC is added into
                    // the low 16 bits. Value 5 with PTC 21 and MinorNumber 1 gives 327680 + 21 =
                    // 327701, returned as "327701,1". With no matching channel the PTC part stays
                    // 0 and the minor stays "0", giving "327680,0".
                    powerOnChannel = (int.Parse(value) << 16) + (int)fullPTC;
                    ChannelNumberFormat = powerOnChannel.ToString() + "," + MinorNum;
                }
            }
            catch
            {
                ChannelNumberFormat = string.Empty;
            }

            return ChannelNumberFormat;
        }
    }
}
