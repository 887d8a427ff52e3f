/*
 * Maps ATSC cable digital channels between the hotel data store and the power-on channel setting.
 * GetChannelData and SaveChannel pass channel lists through the data object given to
 * SetDataObject. Before saving, SaveChannel fills each channel's frequency from a PTC lookup file.
 * LoadPowerOnChannel and SavePowerOnChannel convert between a packed integer (program number in
 * the high 16 bits, PTC in the low 16 bits) and a "display1-display2" string, using the digital
 * channel list inside a ChannelMap.
 */
using System;
using System.Collections.Generic;
using HotelBackend.Tizen.Entity;
using System.Xml.Linq;
using System.Linq;
using HotelBackend.Tizen2018.BLL.DataObject;

namespace HotelBackend.Tizen2018.BLL
{
    public class ATSCCdtv : ICDTV
    {
        /// <summary>
        /// Assigned only by SetDataObject. GetChannelData and SaveChannel both use it, so
        /// SetDataObject must be called first; otherwise the resulting exception reaches the caller
        /// as a TizenException.
        /// </summary>
        private AbstractHotelDataObject dataObject;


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
                return dataObject.GetCDTV();
            }
            catch
            {
                // Any failure in the read, including an unset data object, is reported with this
                // single message, and the original exception is not attached.
                throw new TizenException("ATSC CDTV get data from database error.");
            }
        }

        /// <summary>
        /// Frequencies the specified local set.
        /// </summary>
        /// <param name="localSet">The local set.</param>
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
                throw new TizenException("ATSC CDTV Frequency error.");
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
                List<TizenChannelMapEntity> channelMapList = new List<TizenChannelMapEntity>();
                // Every entry must be a TizenATSCDigital; any other subtype raises
                // InvalidCastException, which the catch turns into a TizenException before
                // anything is saved.
                List<TizenATSCDigital> temp = channelMapCollection.ConvertAll(b => (TizenATSCDigital)(b));
                XDocument xDocFrequencies = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\ATSCPTCFrequency.xml");
                if (xDocFrequencies != null)
                {
                    // Only Freq elements nested under Frequencies and then Cable are considered.
                    // The query is lazy, so it is run again for each channel below.
                    IEnumerable<XElement> listAtscFrequency = xDocFrequencies.Descendants("Frequencies").Descendants("Cable").Descendants("Freq");
                    if (temp != null)
                    {
                        foreach (TizenATSCDigital channel in temp)
                        {
                            // Channels with no PTC keep whatever Frequency they already had.
                            if (channel != null && channel.PTC.HasValue)
                            {
                                long intPTC = channel.PTC.Value;
                                // A Freq element matches when its PTC attribute parses to the
                                // channel's PTC. For example, a channel with PTC 17 gets the
                                // integer text of the first Freq whose PTC is "17". A non-numeric
                                // attribute or element text makes Convert throw and aborts the
                                // whole save.
                                if (listAtscFrequency.Any(d => d.Attribute("PTC") != null && Convert.ToInt32(d.Attribute("PTC").Value) == intPTC))
                                {
                                    XElement frequencyAnalog = listAtscFrequency.Where(d => d.Attribute("PTC") != null && Convert.ToInt32(d.Attribute("PTC").Value) == intPTC).FirstOrDefault();
                                    if (frequencyAnalog != null)
                                        channel.Frequency = Convert.ToInt32(frequencyAnalog.Value);
                                }
                            }
                        }
                    }
                    // The same channel objects, now carrying updated frequencies, are cast back to
                    // the base entity type for the data object.
                    channelMapList = temp.ConvertAll(d => (TizenChannelMapEntity)d);


                    dataObject.SaveCDTV(channelMapList);
                }
            }
            catch
            {
                throw new TizenException("ATSC CDTV save in database error.");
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
            System.Collections.Generic.List<TizenATSCDigital> atscDigital = null;
            string loadValue = string.Empty;
            try
            {
                // Only the digital channels of the ATSC cable map are searched. A null anywhere on
                // this path throws, and the catch returns an empty string.
                atscDigital = channelMap.atsc.atscCable.AtscCableDigital.DigitalChannel;
                loadValue = string.Empty;
                if (atscDigital != null && atscDigital.Count() > 0)
                {

                    // The low half of value is compared with PTC and the high half with
                    // ProgramNumber. For example, 196625 (0x00030011) gives PTC 17 and program
                    // number 3.
                    ushort majorNumber = (ushort)(value & 0xffff);
                    // Casting through uint keeps the high half intact when value is negative,
                    // which SavePowerOnChannel produces for program numbers of 32768 and above.
                    ushort minorNumber = (ushort)(((long)(uint)value & 0xFFFF0000) >> 16);

                    if (atscDigital.Any(d => d.PTC == majorNumber && d.ProgramNumber == minorNumber))
                    {
                        // The first matching channel supplies the result, such as "12-3". No
                        // match, or a null display number, leaves the empty string.
                        TizenATSCDigital digital = atscDigital.Where(d => d.PTC == majorNumber && d.ProgramNumber == minorNumber).FirstOrDefault();
                        if (digital != null && digital.DisplayNumber1 != null
                            && digital.DisplayNumber2 != null)
                        {
                            loadValue = digital.DisplayNumber1 + "-" + digital.DisplayNumber2;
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
            System.Collections.Generic.List<TizenATSCDigital> atscDigital = null;

            try
            {
                // The result has the form "selectChannel,minorNumber". It stays "0,0" for null or
                // empty input, an empty channel list, no match, or any exception.
                if (value != null && value != string.Empty)
                {
                    atscDigital = channelMap.atsc.atscCable.AtscCableDigital.DigitalChannel;
                    if (atscDigital != null && atscDigital.Count() > 0)
                    {
                        // The input is split at the last hyphen, so "12-3" gives 12 and 3. Without
                        // a hyphen, LastIndexOf returns -1 and Substring throws, which yields
                        // "0,0".
                        int displayNumber1 = Convert.ToInt32(value.Substring(0, value.LastIndexOf("-")));
                        int displayNumber2 = Convert.ToInt32(value.Substring(value.LastIndexOf("-") + 1));
                        if (atscDigital.Any(d => d.DisplayNumber1 == displayNumber1 && d.DisplayNumber2 == displayNumber2))
                        {
                            // When several channels share a display pair, the last one is used,
                            // while LoadPowerOnChannel takes the first match on PTC and program
                            // number.
                            TizenATSCDigital digital = atscDigital.Where(d => d.DisplayNumber1 == displayNumber1 && d.DisplayNumber2 == displayNumber2).LastOrDefault();
                            if (digital != null && digital.PTC != null && digital.ProgramNumber != null)
                            {
                                // PTC above 32767 overflows Convert.ToInt16, and a program number
                                // above 65535 overflows ToUInt16; both end in the catch.
                                int ptc = Convert.ToInt16(digital.PTC);
                                int programNumber = Convert.ToUInt16(digital.ProgramNumber);

                                // This reverses LoadPowerOnChannel's unpacking: program 3 and PTC
                                // 17 give (3 << 16) + 17 = 196625.
                                selectChannel = (programNumber << 16) + ptc;

                                minorNumber = digital.MinorNumber.ToString();
                            }
                            else
                            {
                                selectChannel = 0;
                                minorNumber = "0";
                            }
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
