/*
 * Adapts cable DVB digital channels to the ICDTV contract. Channel lists are read from and written
 * to a hotel data object, and tuning frequencies for a region come from an XML file. A power-on
 * channel is converted between its displayed major number and a packed program/PTC integer.
 * SetDataObject must run before GetChannelData or SaveChannel, because both use the stored data
 * object. SavePowerOnChannel and LoadPowerOnChannel work as a pair over the cable digital list of
 * a ChannelMap: the first packs the matching channel into an integer, and the second finds that
 * channel again from the integer.
 */
namespace HotelBackend.Tizen2018.BLL
{
    using HotelBackend.Tizen.Entity;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using HotelBackend.Tizen2018.BLL.DataObject;

    public class DVBPhiCdtv : ICDTV
    {
        /// <summary>
        /// Set by SetDataObject. Until then it is null, so the database calls fail and are reported
        /// as TizenException.
        /// </summary>
        private AbstractHotelDataObject dataObject;

        public void SetDataObject(AbstractHotelDataObject abstractDataObject)
        {
            this.dataObject = abstractDataObject;
        }

        /// <summary>
        /// Gets the Channel Data
        /// </summary>
        /// <returns>List of ChannelData</returns>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            // Any exception from the data object, including the null-reference case when no data
            // object was set, is replaced by a TizenException with a fixed message, so the
            // original cause is not passed on.
            try
            {
                return this.dataObject.GetCDTV();
            }
            catch
            {
                throw new TizenException("DVB Phi CDTV get data from database error.");
            }
        }

        /// <summary>
        /// Gets the Frequency of Based on Country
        /// </summary>
        /// <param name="localSet">Local Set</param>
        /// <returns>List of Frequency Data</returns>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> freqList = new List<Freq>();
            try
            {
                // The path is built with backslashes under the application assembly folder. A
                // missing or malformed file ends up in the catch below and becomes a
                // TizenException.
                XDocument frequenciesXDocument = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\Frequencies.xml");
                // Only Region elements whose Name attribute equals localSet, compared
                // case-sensitively, are used. If none match, the method returns an empty list
                // rather than failing.
                var region = from x in frequenciesXDocument.Descendants("Region") where x.Attribute("Name") != null && x.Attribute("Name").Value == localSet select x;
                var cdtv = region.Descendants("CDTV").Descendants("Freq");
                if (cdtv != null)
                {
                    foreach (XElement frequency in cdtv)
                    {
                        // A missing PTC attribute gives PTC 0. The element text must parse as a
                        // double in invariant culture, such as "306.5"; otherwise the whole call
                        // fails.
                        freqList.Add(new Freq()
                        {
                            PTC = frequency.Attribute("PTC") != null ? Convert.ToInt32(frequency.Attribute("PTC").Value, CultureInfo.InvariantCulture) : 0,
                            FreqValue = Convert.ToDouble(frequency.Value, CultureInfo.InvariantCulture)
                        });
                    }
                }
            }
            catch
            {
                throw new TizenException("DVB Phi CDTV Frequency error.");
            }

            return freqList;
        }

        /// <summary>
        /// Save Channel
        /// </summary>
        /// <param name="channelMapCollection">Channel Map</param>
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                this.dataObject.SaveCDTV(channelMapCollection);
            }
            catch
            {
                throw new TizenException("DVB Phi CDTV save in database error.");
            }
        }

        /// <summary>
        /// Load Power On Channel
        /// </summary>
        /// <param name="channelMap">ChannelMap</param>
        /// <param name="value">Value</param>
        /// <returns> Channel Major Number</returns>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenDVBDigital> dvbDigitalCollection = null;
            string result = string.Empty;

            try
            {
                // value packs two 16-bit fields: the low half is the PTC and the high half is the
                // program number. For example, 327701 = (5 << 16) + 21 gives PTC 21 and program 5,
                // the same layout SavePowerOnChannel produces.
                var ptcno = (ushort)(value & 0xFFFF);
                var programmNumber = (ushort)((value & 0xFFFF0000) >> 16);

                dvbDigitalCollection = channelMap.dvb.dvbCable.DvbCableDigital.DigitalChannel;
                result = string.Empty;

                if (dvbDigitalCollection != null && dvbDigitalCollection.Count > 0)
                {
                    // The first channel matching both program number and PTC is used. If none
                    // matches, the result stays an empty string.
                    if (dvbDigitalCollection.Any((TizenDVBDigital d) => d.ProgramNumber == programmNumber && d.PTC == ptcno))
                    {
                        TizenDVBDigital digitalChannel = (from d in dvbDigitalCollection where d.ProgramNumber == programmNumber && d.PTC == ptcno select d).FirstOrDefault();
                        if (digitalChannel != null)
                        {
                            // Only the major number is returned as text. A value outside the Int16
                            // range throws, and the catch turns that into an empty string.
                            int majorNumber = Convert.ToInt16(digitalChannel.MajorNumber);
                            int tempMinorNumber = Convert.ToInt16(digitalChannel.MinorNumber);
                            result = majorNumber.ToString();
                        }
                    }
                }
            }
            catch
            {
                // Any failure, including a null link along channelMap's cable path, returns an
                // empty string instead of throwing.
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Save Power On Channel
        /// </summary>
        /// <param name="channelMap">ChannelMap</param>
        /// <param name="value">LogicalChannelNumber</param>
        /// <returns> Channel PTC and Program Number</returns>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            List<TizenDVBDigital> dvbDigitalCollection = null;

            string result = string.Empty;
            try
            {
                // A null or empty value returns an empty string without touching channelMap.
                if (value != null && value != string.Empty)
                {
                    dvbDigitalCollection = channelMap.dvb.dvbCable.DvbCableDigital.DigitalChannel;
                    result = string.Empty;
                    if (dvbDigitalCollection != null && dvbDigitalCollection.Count > 0)
                    {
                        // value is parsed as Int64 and compared to both MajorNumber and
                        // DisplayNumber, and the first channel matching either one wins.
                        // Non-numeric text throws FormatException, which the catch turns into an
                        // empty string.
                        if (dvbDigitalCollection.Any((TizenDVBDigital d) => (d.MajorNumber != null && d.MajorNumber == Convert.ToInt64(value)) || (d.DisplayNumber != null && d.DisplayNumber == Convert.ToInt64(value))))
                        {
                            TizenDVBDigital digitalChannel = (from d in dvbDigitalCollection where (d.MajorNumber != null && d.MajorNumber == Convert.ToInt64(value)) || (d.DisplayNumber != null && d.DisplayNumber == Convert.ToInt64(value)) select d).FirstOrDefault();
                            // A matching channel without a frequency or program number yields an
                            // empty string.
                            if (digitalChannel != null && digitalChannel.Frequency != null && digitalChannel.ProgramNumber != null)
                            {
                                var freq = Convert.ToInt64(digitalChannel.Frequency);
                                var programNumber = Convert.ToUInt16(digitalChannel.ProgramNumber);
                                var ptcNo = 0;
                                if (digitalChannel.PTC != null)
                                {
                                    ptcNo = Convert.ToInt16(digitalChannel.PTC);
                                }

                                // The program number goes into the high 16 bits and the PTC into
                                // the low bits, followed by a comma and the minor number. Program
                                // 5, PTC 21 and minor 2 give "327701,2". A missing PTC counts as
                                // 0, and a null minor number leaves nothing after the comma.
                                result = ((programNumber << 16) + ptcNo).ToString() + "," + digitalChannel.MinorNumber;
                            }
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
    }
}
