/*
 * Handles IPTV channels of a channel map. It reads and saves rows through the data object set by
 * SetDataObject and always reports an empty frequency list. It maps the power-on setting between a
 * packed integer and the channel's DisplayNumber1. The two power-on methods fail differently:
 * loading yields an empty string, while saving always yields a "packed,minor" pair, defaulting to
 * "0,0".
 */
using HotelBackend.Tizen.Entity;
using HotelBackend.Tizen2018.BLL.DataObject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HotelBackend.Tizen2018.BLL
{
    public class DVBIptv : IIPTV
    {
        /// <summary>
        /// GetChannelData and SaveChannel use this without a null check, so SetDataObject has to
        /// come first or they throw TizenException.
        /// </summary>
        AbstractHotelDataObject dataObject;
        public void SetDataObject(AbstractHotelDataObject abstractDataObject)
        {
            dataObject = abstractDataObject;
        }
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                return dataObject.GetIPTV();
            }
            catch
            {
                throw new TizenException("DVB IPTV get data from database error.");
            }
        }
        /// <summary>
        /// IPTV has no frequency table: the result is always a new empty list, and the XML file is
        /// not read.
        /// </summary>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> lstFreq = null;
            try
            {
                lstFreq = new List<Freq>();
            }
            catch
            {
                throw new TizenException("DVB IPTV Frequency error.");
            }
            return lstFreq;
        }
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                dataObject.SaveIPTV(channelMapCollection);
            }
            catch
            {
                throw new TizenException("DVB IPTV save in database error.");
            }
        }
        /// <summary>
        /// The upper 16 bits are compared against ProgramNumber, despite the local variable's name,
        /// and the lower 16 against PTC. The first match's DisplayNumber1 is returned as a string,
        /// and an empty string is returned on no match or error.
        /// </summary>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenDVBIPTV> iptvChannelCollection = null;
            string powerOn = string.Empty;
            try
            {
                ushort ptcNo = (ushort)(value & 0xFFFF);
                ushort majorNumber = (ushort)((value & 0xFFFF0000) >> 16);


                iptvChannelCollection = channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel;
                powerOn = string.Empty;
                if (iptvChannelCollection != null && iptvChannelCollection.Count() > 0 && iptvChannelCollection.Any(d => d.ProgramNumber == majorNumber && d.PTC == ptcNo))
                {
                    TizenDVBIPTV iptvChannel = iptvChannelCollection.Where(d => d.ProgramNumber == majorNumber && d.PTC == ptcNo).FirstOrDefault();
                    if (iptvChannel != null)
                    {
                        // DisplayNumber1 beyond the Int16 range throws and the catch returns an
                        // empty string.
                        var channelNumber = Convert.ToInt16(iptvChannel.DisplayNumber1);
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
        /// Matches value only against DisplayNumber1, not MajorNumber, and returns "(ProgramNumber
        /// &lt;&lt; 16) + PTC,MinorNumber". Example: ProgramNumber 2, PTC 10 and MinorNumber 1 give
        /// "131082,1".
        /// </summary>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            // These defaults are what is returned when value is empty, nothing matches or an
            // exception occurs, so failures produce "0,0" rather than an empty string.
            int powerOn = 0;
            string powerOnMinor = "0";
            List<TizenDVBIPTV> iptvChannelCollection = null;
            try
            {
                if (value != null && value != string.Empty)
                {
                    iptvChannelCollection = channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel;
                    if (iptvChannelCollection != null && iptvChannelCollection.Count() > 0 && iptvChannelCollection.Any(d => d.DisplayNumber1 == Convert.ToInt64(value)))
                    {
                        TizenDVBIPTV iptvChannel = iptvChannelCollection.Where(d => d.DisplayNumber1 == Convert.ToInt64(value)).FirstOrDefault();
                        if (iptvChannel != null)
                        {
                            int pNo = Convert.ToUInt16(iptvChannel.ProgramNumber);
                            int ptc = Convert.ToInt16(iptvChannel.PTC);
                            powerOn = (pNo << 16) + ptc;
                            powerOnMinor = iptvChannel.MinorNumber.ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            // Built after the try/catch, so a failure after the packed value is assigned still
            // returns that value with the default minor "0".
            string returnPowerOn = powerOn.ToString() + "," + powerOnMinor;
            return returnPowerOn;
        }
    }
}
