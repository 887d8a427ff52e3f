/*
 * Handles ATSC IPTV channels. It reads and saves channel lists through the data object set by
 * SetDataObject, and converts between the power-on channel value and an IPTV display number. The
 * packed integer keeps the program number in its high 16 bits and the PTC in its low 16 bits. Only
 * the program number is used when loading, while saving writes both halves.
 */
using System;
using System.Collections.Generic;
using HotelBackend.Tizen.Entity;
using System.Linq;
using HotelBackend.Tizen2018.BLL.DataObject;

namespace HotelBackend.Tizen2018.BLL
{
    /// <summary>
    /// ATSC IPTV class
    /// </summary>
    public class ATSCIptv : IIPTV
    {

        /// <summary>
        /// Assigned only by SetDataObject and used by GetChannelData and SaveChannel, so
        /// SetDataObject must be called first.
        /// </summary>
        AbstractHotelDataObject dataObject;


        public void SetDataObject(AbstractHotelDataObject abstractDataObject)
        {
            dataObject = abstractDataObject;
        }

        /// <summary>
        /// Gets the channel data.
        /// </summary>
        /// <returns></returns>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                // get the program list
                return dataObject.GetIPTV();
            }
            catch
            {
                throw new TizenException("ATSC AirExternal get data from database error.");
            }
        }

        /// <summary>
        /// Returns an empty frequency list.
        /// </summary>
        /// <returns></returns>
        public List<Freq> Frequency(string localSet)
        {
            // The result is always a new empty list, and localSet is not read.
            List<Freq> freqList = null;

            try
            {
                freqList = new List<Freq>();
            }
            catch
            {
                throw new TizenException("ATSC AirExternal Frequency error.");
            }

            return freqList;
        }

        /// <summary>
        /// Saves the channel.
        /// </summary>
        /// <param name="channelMapCollection">The channel map collection.</param>
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                // The list goes to the data object unchanged, with no frequency lookup or type
                // cast.
                dataObject.SaveIPTV(channelMapCollection);
            }
            catch
            {
                throw new TizenException("ATSC IPTV save in database error.");
            }
        }

        /// <summary>
        /// Load power on value
        /// </summary>
        /// <param name="channelMap"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            System.Collections.Generic.List<TizenATSCIPTV> atscIptv = null;
            string loadValue = string.Empty;
            try
            {
                // Only the high 16 bits are used and compared with ProgramNumber; the low half is
                // ignored. For example, 131072 (0x00020000) selects program number 2.
                ushort majorNumber = (ushort)(((long)(uint)value & 0xFFFF0000) >> 16);
                // A null anywhere on this path throws, and the catch returns an empty string.
                atscIptv = channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel;
                loadValue = string.Empty;
                if (atscIptv != null && atscIptv.Count() > 0)
                {
                    if (atscIptv.Any(d => d.ProgramNumber == majorNumber))
                    {
                        TizenATSCIPTV iptv = atscIptv.Where(d => d.ProgramNumber == majorNumber).FirstOrDefault();
                        if (iptv != null)
                        {
                            // The first match's DisplayNumber1 is returned as decimal text. A
                            // value above 32767 overflows ToInt16 and yields an empty string.
                            int displayNumber = Convert.ToInt16(iptv.DisplayNumber1);

                            loadValue = displayNumber.ToString();

                        }
                    }
                }
            }
            catch
            {
                loadValue = string.Empty;
            }

            return loadValue;
        }

        /// <summary>
        /// Save power on value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            int selectChannel = 0;
            string minorNumber = "0";
            System.Collections.Generic.List<TizenATSCIPTV> atscIptv = null;
            try
            {
                // The result has the form "selectChannel,minorNumber" and stays "0,0" for null or
                // empty input, an empty list, no match or any exception.
                if (value != null && value != string.Empty)
                {
                    atscIptv = channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel;
                    if (atscIptv != null && atscIptv.Count() > 0)
                    {
                        // value is parsed as a long for every comparison, so non-numeric text
                        // throws FormatException inside the lambda and yields "0,0". When display
                        // numbers repeat, the first match is used.
                        if (atscIptv.Any(d => d.DisplayNumber1 == Convert.ToInt64(value)))
                        {
                            TizenATSCIPTV iptv = atscIptv.Where(d => d.DisplayNumber1 == Convert.ToInt64(value)).FirstOrDefault();
                            if (iptv != null && iptv.ProgramNumber != null && iptv.PTC != null)
                            {
                                int programNumber = Convert.ToInt16(iptv.ProgramNumber);
                                int ptc = Convert.ToInt16(iptv.PTC);
                                // For example, program number 2 and PTC 0 give (2 << 16) + 0 =
                                // 131072, which LoadPowerOnChannel maps back to program 2. A
                                // program number or PTC above 32767 overflows ToInt16 and ends in
                                // the catch.
                                selectChannel = (programNumber << 16) + ptc;

                                minorNumber = iptv.MinorNumber.ToString();
                            }
                            else
                            {
                                selectChannel = 0;
                                minorNumber = "0";
                            }
                        }
                        else
                        {
                            selectChannel = 0;
                            minorNumber = "0";
                        }
                    }
                }
            }
            catch
            {
                // exception no need handle it. When save thera have not find value in normal
            }

            string returnValue = selectChannel.ToString() + "," + minorNumber;

            return returnValue;
        }
    }
}
