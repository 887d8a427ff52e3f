/*
 * Handles the terrestrial (air) digital channels of a channel map. It fetches and stores channel
 * rows through the data object set by SetDataObject, and lists a region's DTV frequencies from the
 * bundled XML file. It also translates the power-on channel between a packed integer, with the
 * program number in the high 16 bits and the PTC in the low 16, and a channel number string.
 * Reading and saving failures become TizenException, while power-on translation failures yield an
 * empty string.
 */
using HotelBackend.Tizen.Entity;
using HotelBackend.Tizen2018.BLL.DataObject;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace HotelBackend.Tizen2018.BLL
{
    public class DVBDtv : IDTV
    {
        /// <summary>
        /// Must be assigned through SetDataObject before GetChannelData or SaveChannel. Otherwise
        /// the null dereference surfaces as a TizenException.
        /// </summary>
        AbstractHotelDataObject dataObject;
        public void SetDataObject(AbstractHotelDataObject abstractDataObject)
        {
            dataObject = abstractDataObject;
        }
        /// <summary>
        /// Returns the data object's DTV rows. Any failure loses its original exception and becomes
        /// a TizenException.
        /// </summary>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                return dataObject.GetDTV();
            }
            catch
            {
                throw new TizenException("DVB DTV get data from database error.");
            }
        }
        /// <summary>
        /// Loads the XML file anew on each call and collects the Freq elements under DTV for the
        /// Region whose Name equals localSet. An unknown region yields an empty list, while a
        /// missing file or bad number yields a TizenException.
        /// </summary>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> lstFreq = new List<Freq>();
            try
            {
                XDocument xmlDocument = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\Frequencies.xml");
                // Region elements without a Name attribute are filtered out before their value is
                // read, so they cannot cause a null dereference.
                var frequencies = xmlDocument.Descendants("Region").Where(x => x.Attribute("Name") != null && x.Attribute("Name").Value == localSet).Descendants("DTV").Descendants("Freq");
                if (frequencies != null)
                {
                    foreach (var freq in frequencies)
                    {
                        // A Freq without a PTC attribute gets PTC 0. Values are parsed with the
                        // invariant culture, so a decimal point is always "." regardless of the
                        // server's locale.
                        lstFreq.Add(new Freq
                        {
                            PTC = freq.Attribute("PTC") != null ? Convert.ToInt32(freq.Attribute("PTC").Value, CultureInfo.InvariantCulture) : 0,
                            FreqValue = Convert.ToDouble(freq.Value, CultureInfo.InvariantCulture)
                        });
                    }
                }
            }
            catch
            {
                throw new TizenException("DVB DTV Frequency error.");
            }
            return lstFreq;
        }
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                dataObject.SaveDTV(channelMapCollection);
            }
            catch
            {
                throw new TizenException("DVB DTV save in database error.");
            }
        }
        /// <summary>
        /// Splits value into PTC (low 16 bits) and program number (high 16 bits) and returns the
        /// MajorNumber of the first air channel matching both. For example, 0x000A0002 gives PTC 2
        /// and program 10. With no match or on any error, the result is an empty string.
        /// </summary>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenDVBDigital> dtvChannelCollection = null;
            string powerOn = string.Empty;
            List<Freq> lstFrequency = null;
            try
            {
                ushort ptcno = (ushort)(value & 0xFFFF);
                ushort programmNumber = (ushort)((value & 0xFFFF0000) >> 16);
                lstFrequency = new List<Freq>();
                dtvChannelCollection = channelMap.dvb.dvbAir.DvbAirDigital.DigitalChannel;
                powerOn = string.Empty;
                if (dtvChannelCollection != null && dtvChannelCollection.Count > 0 && dtvChannelCollection.Any(d => d.ProgramNumber == programmNumber && d.PTC == ptcno))
                {
                    TizenDVBDigital dtvChannel = dtvChannelCollection.Where(d => d.ProgramNumber == programmNumber && d.PTC == ptcno).FirstOrDefault();
                    if (dtvChannel != null)
                    {
                        // MajorNumber must fit in Int16. A larger value throws and ends in the
                        // empty-string result.
                        var channelNumber = Convert.ToInt16(dtvChannel.MajorNumber);
                        powerOn = channelNumber.ToString();
                    }
                }
            }
            catch
            {
                powerOn = string.Empty;
            }

            return powerOn;
        }
        /// <summary>
        /// Finds the first air channel whose MajorNumber or DisplayNumber equals value and returns
        /// "(ProgramNumber &lt;&lt; 16) + PTC,MinorNumber". Null or empty input returns an empty
        /// string before the channel map is read.
        /// </summary>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            List<TizenDVBDigital> dtvChannelCollection = null;
            string powerOn = string.Empty;
            try
            {


                if (value != null && value != string.Empty)
                {
                    dtvChannelCollection = channelMap.dvb.dvbAir.DvbAirDigital.DigitalChannel;
                    powerOn = string.Empty;
                    // value is converted inside each comparison, so a non-numeric string throws at
                    // the first channel and the catch returns an empty string.
                    if (dtvChannelCollection != null && dtvChannelCollection.Count > 0 && dtvChannelCollection.Any(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)))
                    {
                        TizenDVBDigital dtvChannel = dtvChannelCollection.Where(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)).FirstOrDefault();
                        if (dtvChannel != null)
                        {
                            long frequency = Convert.ToInt64(dtvChannel.Frequency);
                            int pNo = Convert.ToUInt16(dtvChannel.ProgramNumber);
                            int ptc = 0;
                            // A null PTC leaves the low half as 0.
                            if (dtvChannel.PTC != null)
                                ptc = Convert.ToInt16(dtvChannel.PTC);
                            // Example: ProgramNumber 10, PTC 2 and MinorNumber 0 give 655362,
                            // returned as "655362,0", which LoadPowerOnChannel unpacks back to PTC
                            // 2 and program 10.
                            powerOn = ((pNo << 16) + ptc).ToString() + "," + dtvChannel.MinorNumber;
                        }
                    }
                }

            }
            catch
            {
                powerOn = string.Empty;
            }

            return powerOn;
        }
    }
}
