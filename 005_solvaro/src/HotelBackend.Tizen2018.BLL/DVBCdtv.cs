/*
 * Handles the cable digital channels of a channel map. It reads and saves channel rows through a
 * data object, which SetDataObject must supply first, and loads a region's frequency list from an
 * XML file. It also converts the power-on channel between a packed integer (program number in the
 * upper 16 bits, PTC in the lower 16) and a channel number string. Data and frequency failures are
 * rethrown as TizenException, while the two power-on conversions return an empty string on any
 * failure.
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
    public class DVBCdtv : ICDTV
    {
        /// <summary>
        /// Set only by SetDataObject. GetChannelData and SaveChannel dereference it, so calling
        /// them first gives a NullReferenceException, which their catch blocks turn into
        /// TizenException.
        /// </summary>
        AbstractHotelDataObject dataObject;
        public void SetDataObject(AbstractHotelDataObject abstractDataObject)
        {
            dataObject = abstractDataObject;
        }
        /// <summary>
        /// Delegates to the data object's CDTV read. Any exception, including a missing data
        /// object, is replaced by a TizenException and the original exception is not kept.
        /// </summary>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                return dataObject.GetCDTV();
            }
            catch
            {
                throw new TizenException("DVB CDTV get data from database error.");
            }
        }
        /// <summary>
        /// Reads Frequencies.xml from disk on every call, with no caching. A localSet that matches
        /// no Region Name attribute gives an empty list rather than an error.
        /// </summary>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> lstFreq = new List<Freq>();
            try
            {
                // Builds the path by joining with a backslash, so it depends on
                // ApplicationAssemblyPath not ending in a separator.
                XDocument xmlDocument = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\Frequencies.xml");
                // Takes every Freq under every CDTV element under each Region whose Name equals
                // localSet exactly (case-sensitive). Regions without a Name attribute are skipped
                // instead of throwing.
                var frequencies = xmlDocument.Descendants("Region").Where(x => x.Attribute("Name") != null && x.Attribute("Name").Value == localSet).Descendants("CDTV").Descendants("Freq");
                if (frequencies != null)
                {
                    foreach (var freq in frequencies)
                    {
                        // A missing PTC attribute becomes 0. Both numbers are parsed with the
                        // invariant culture, so "474.5" reads as 474.5 whatever the server locale.
                        // A malformed number or a missing file ends in the TizenException below.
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
                throw new TizenException("DVB CDTV Frequency error.");
            }
            return lstFreq;
        }
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                dataObject.SaveCDTV(channelMapCollection);
            }
            catch
            {
                throw new TizenException("DVB CDTV save in database error.");
            }
        }
        /// <summary>
        /// Unpacks value and returns the MajorNumber of the first channel whose ProgramNumber and
        /// PTC both match. No match, a null part of the map path, or any exception gives an empty
        /// string.
        /// </summary>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenDVBDigital> cdtvChannelCollection = null;
            string powerOn = string.Empty;
            List<Freq> lstFrequency = null;
            try
            {
                // The lower 16 bits hold the PTC. For example, value 327683 (0x00050003) gives PTC
                // 3 and program number 5.
                ushort ptcno = (ushort)(value & 0xFFFF);
                ushort programmNumber = (ushort)((value & 0xFFFF0000) >> 16);
                lstFrequency = new List<Freq>();
                cdtvChannelCollection = channelMap.dvb.dvbCable.DvbCableDigital.DigitalChannel;
                powerOn = string.Empty;
                if (cdtvChannelCollection != null && cdtvChannelCollection.Count > 0 && cdtvChannelCollection.Any(d => d.ProgramNumber == programmNumber && d.PTC == ptcno))
                {
                    TizenDVBDigital cdtvChannel = cdtvChannelCollection.Where(d => d.ProgramNumber == programmNumber && d.PTC == ptcno).FirstOrDefault();
                    if (cdtvChannel != null)
                    {
                        // A MajorNumber outside the Int16 range makes Convert.ToInt16 throw, and
                        // the catch turns that into an empty result.
                        var channelNumber = Convert.ToInt16(cdtvChannel.MajorNumber);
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
        /// Inverse of LoadPowerOnChannel. value is a channel number compared with both MajorNumber
        /// and DisplayNumber, and the first match is returned as "packed,minor". A null or empty
        /// value gives an empty string.
        /// </summary>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            List<TizenDVBDigital> cdtvChannelCollection = null;
            string powerOn = string.Empty;
            try
            {
                cdtvChannelCollection = channelMap.dvb.dvbCable.DvbCableDigital.DigitalChannel;
                powerOn = string.Empty;
                if (value != null && value != string.Empty)
                {
                    // Convert.ToInt64 runs inside the lambda for each channel, so a non-numeric
                    // value throws a FormatException on the first comparison and the method
                    // returns an empty string.
                    if (cdtvChannelCollection != null && cdtvChannelCollection.Count > 0 && cdtvChannelCollection.Any(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)))
                    {
                        TizenDVBDigital cdtvChannel = cdtvChannelCollection.Where(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)).FirstOrDefault();
                        if (cdtvChannel != null)
                        {
                            long frequency = Convert.ToInt64(cdtvChannel.Frequency);
                            int pNo = Convert.ToUInt16(cdtvChannel.ProgramNumber);
                            int ptc = 0;
                            // A channel with no PTC is packed with 0 in the lower 16 bits.
                            if (cdtvChannel.PTC != null)
                                ptc = Convert.ToInt16(cdtvChannel.PTC);
                            // Example: ProgramNumber 5, PTC 3 and MinorNumber 1 give (5 << 16) + 3
                            // = 327683, returned as "327683,1".
                            powerOn = ((pNo << 16) + ptc).ToString() + "," + cdtvChannel.MinorNumber;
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
