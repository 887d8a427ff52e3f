/*
 * Handles IPTV channel data. It reads and saves channel maps through one injected data object,
 * which SetDataObject must set before GetChannelData or SaveChannel. Frequency always returns an
 * empty list. The two power-on methods convert between a packed integer (program number in the
 * high 16 bits, PTC in the low 16 bits) and a display number. LoadPowerOnChannel returns an empty
 * string on failure, while SavePowerOnChannel returns "0,0".
 */
using System.Collections.Generic;
using System;
using System.Linq;
using HotelBackend.Tizen.Entity;
using HotelBackend.Tizen.BLL.DataObject;
namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// IPTV service
    /// </summary>
    public class DVBIptv : IIPTV
    {
        private AbstractDataObject dataObject;
        /// <summary>
        /// set objects
        /// </summary>
        /// <param name="abstractDataObject"></param>
        public void SetDataObject(AbstractDataObject abstractDataObject)
        {
            this.dataObject = abstractDataObject;
        }

        /// <summary>
        /// get saved IPTV from database or xml
        /// </summary>
        /// <returns></returns>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                // Any failure from the data object, or a null dataObject, is rethrown as
                // TizenException.
                return this.dataObject.GetIPTV();
            }
            catch
            {
                throw new TizenException("DVB IPTV get data from database error.");
            }
        }

        /// <summary>
        /// get iptv freq
        /// </summary>
        /// <param name="localSet"></param>
        /// <returns></returns>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> freqs = null;
            try
            {
                // IPTV has no frequency table here, so the result is always an empty list.
                freqs = new List<Freq>();
             }
            catch
            {
                throw new TizenException("DVB IPTV Frequency error.");
            }
            return freqs;
        }

        /// <summary>
        /// save IPTV to database or xml
        /// </summary>
        /// <param name="channelMapCollection"></param>
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                this.dataObject.SaveIPTV(channelMapCollection);
            }
            catch
            {
                throw new TizenException("DVB IPTV save in database error.");
            }
        }

        /// <summary>
        /// IPTV LoadPowerOnChannel
        /// </summary>
        /// <param name="channelMap"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenDVBIPTV> tizenDvbipTvCollection = null;
            string strPowerChannel = string.Empty;

            try
            {
                // The value is split as in the satellite case, but both halves must match the same
                // entry: the high half against ProgramNumber and the low half against PTC. For
                // example, 327682 (0x00050002) needs ProgramNumber 5 and PTC 2.
                ushort ptcno = (ushort)(value & 0xFFFF);
                ushort majorNumber = (ushort)((value & 0xFFFF0000) >> 16);
                tizenDvbipTvCollection = channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel;
                strPowerChannel = string.Empty;
                if (tizenDvbipTvCollection != null && tizenDvbipTvCollection.Count() > 0 && tizenDvbipTvCollection.Any(d => d.ProgramNumber == majorNumber && d.PTC == ptcno))
                {
                    TizenDVBIPTV dvbiptvEntity = tizenDvbipTvCollection.Where(d => d.ProgramNumber == majorNumber && d.PTC == ptcno).FirstOrDefault();
                    if (dvbiptvEntity != null)
                    {
                        // A null DisplayNumber1 makes .Value throw, and the catch turns that into
                        // an empty string.
                        strPowerChannel = ((int)dvbiptvEntity.DisplayNumber1.Value).ToString();
                    }
                }
            }
            catch
            {
                strPowerChannel = string.Empty;
            }
            return strPowerChannel;
        }

        /// <summary>
        /// IPTV SavePowerOnChannel
        /// </summary>
        /// <param name="channelMap"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            int result = 0;
            string subchannel = "0";
            List<TizenDVBIPTV> tizenDvbipTvCollection = null;
            try
            {
                tizenDvbipTvCollection = channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel;
                // The value is compared with DisplayNumber1. Non-numeric text throws and is
                // caught, leaving the "0,0" default.
                if (tizenDvbipTvCollection != null && tizenDvbipTvCollection.Count() > 0 && tizenDvbipTvCollection.Any(d => d.DisplayNumber1 == Convert.ToInt64(value)))
                {
                    TizenDVBIPTV dvbiptvEntity = tizenDvbipTvCollection.Where(d => d.DisplayNumber1 == Convert.ToInt64(value)).FirstOrDefault();
                    if (dvbiptvEntity != null)
                    {
                        // Program number and PTC must each fit in 0–65535, or the conversion
                        // throws. In that case result stays 0 and subchannel stays "0".
                        int serID = Convert.ToUInt16(dvbiptvEntity.ProgramNumber);
                        int ptcno = Convert.ToUInt16(dvbiptvEntity.PTC);
                        result = (serID << 16) + ptcno;
                        subchannel = dvbiptvEntity.MinorNumber.ToString();
                    }
                }
            }
            catch
            {
            }
            // The return is always "packed,minor", for example ProgramNumber 5 and PTC 2 give
            // "327682," followed by MinorNumber. When no entry matches or an error occurs, the
            // return is "0,0".
            return result.ToString() + "," + subchannel;
        }
    }
}
