/*
 * Handles digital air channels with the same flow as DVBCdtv, but takes its channel list from
 * dvb.dvbAir.DvbAirDigital and its frequencies from the DTV section of each region. GetChannelData
 * and SaveChannel go through the data object given to SetDataObject and turn any failure into a
 * TizenException. LoadPowerOnChannel turns a packed int (program number high, PTC low) into a
 * major channel number. SavePowerOnChannel goes the other way and returns the packed number plus
 * the minor number. Both return an empty string when nothing matches or an error occurs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class DVBDtv : IDTV
    {
        /// <summary>
        /// Shared by GetChannelData and SaveChannel, and null until SetDataObject runs.
        /// </summary>
        private AbstractDataObject dataObject;

        /// <summary>
        /// Set the data object to get the dataObject.
        /// </summary>
        /// <param name="abstractDataObject">the data for dataObject.</param>
        public void SetDataObject(AbstractDataObject abstractDataObject)
        {
            dataObject = abstractDataObject;
        }

        /// <summary>
        /// Get the channel data from the database.
        /// </summary>
        /// <returns>all channel data.</returns>
        public System.Collections.Generic.List<TizenChannelMapEntity> GetChannelData()
        {
            // Failures, a null dataObject included, reach the caller only as this TizenException,
            // without the inner cause.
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
        /// Get the frequency parameter.
        /// </summary>
        /// <returns>the frequency parameter.</returns>
        public List<Freq> Frequency(String localSet)
        {
            List<Freq> FreqList = new List<Freq>();
            try
            {
                // Frequencies.xml is parsed fresh from the application folder on every call.
                XDocument document = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\Frequencies.xml");
                var result = from r in document.Descendants("Region")
                             where r.Attribute("Name") != null && r.Attribute("Name").Value == localSet
                             select r;
                // Picks Freq elements beneath DTV elements of every Region named exactly localSet;
                // a region missing from the file gives an empty list, not an error.
                var frequencybyregion = from r1 in result.Descendants("DTV").Descendants("Freq")
                                        select r1;

                if (frequencybyregion != null)
                {
                    foreach (var frequency in frequencybyregion)
                    {
                        // A missing PTC attribute means PTC 0; text such as "506.0" is parsed with
                        // the invariant culture into 506.0.
                        FreqList.Add(new Freq { PTC = frequency.Attribute("PTC") != null ? Convert.ToInt32(frequency.Attribute("PTC").Value, CultureInfo.InvariantCulture) : 0, FreqValue = Convert.ToDouble(frequency.Value, CultureInfo.InvariantCulture) });
                    }
                }
            }
            catch
            {
                throw new TizenException("DVB DTV Frequency error.");
            }
            return FreqList;
        }

        /// <summary>
        /// Save the channel data to the atabase.
        /// </summary>
        /// <param name="channelMapCollection">the channelmap collection.</param>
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
        /// to load the power-on channel from the .xml file.
        /// </summary>
        /// <param name="channelMap">the .xml file.</param>
        /// <returns>the power-on channel</returns>
        public String LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenDVBDigital> digitalChannel = null;
            string valuesToReturn = string.Empty;
            try
            {
                // The low 16 bits are the PTC and the high 16 bits the program number, so value
                // 0x00050022 gives PTC 34 and program 5. The uint mask makes the arithmetic long,
                // so negative ints still yield a program number between 0 and 65535.
                ushort ptcno = (ushort)(value & 0x0000FFFF);
                ushort programmNumber = (ushort)((value & 0xFFFF0000) >> 16);

                List<Freq> FreqList = new List<Freq>();

                // Reads the air digital list; any null node on the way is caught and gives an
                // empty string.
                digitalChannel = channelMap.dvb.dvbAir.DvbAirDigital.DigitalChannel; //xml file
                valuesToReturn = string.Empty;
                
                //find the item
                if (digitalChannel != null && digitalChannel.Count > 0 && digitalChannel.Any(d => d.ProgramNumber == programmNumber && d.PTC == ptcno))
                {
                    // Both program number and PTC must match, and the first such channel is used;
                    // its major number is cast to int before formatting.
                    var item = digitalChannel.Where(d => d.ProgramNumber == programmNumber && d.PTC == ptcno).FirstOrDefault();

                    if (item != null)
                    {
                        valuesToReturn = ((int)item.MajorNumber.Value).ToString();
                    }
                }
            }
            catch
            {
                // To the caller, errors look the same as a missing channel.
                valuesToReturn = string.Empty;
            }
            return valuesToReturn;
        }

        /// <summary>
        /// Save the power-on channel to the .xml file.
        /// </summary>
        /// <param name="channelMap">the .xml File.</param>
        /// <param name="value">the value to save.</param>
        /// <returns>some number information.</returns>
        public String SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            List<TizenDVBDigital> digitalChannel = null;
            string valuesToReturn = string.Empty;
            try
            {
                digitalChannel = channelMap.dvb.dvbAir.DvbAirDigital.DigitalChannel; // get channel data
                valuesToReturn = string.Empty;

                // Matches value against the major number or display number; each test parses value
                // with Convert.ToInt64, so text that is not a whole number throws when the list is
                // non-empty and ends with an empty string.
                if (digitalChannel != null && digitalChannel.Count > 0 && digitalChannel.Any(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)))
                {
                    var item = digitalChannel.Where(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)).FirstOrDefault();

                    if (item != null)
                    {
                        long frequency = (long)item.Frequency;
                        int programmNumber = (int)item.ProgramNumber.Value;
                        // The result is (program << 16) + PTC, then a comma and the minor number:
                        // program 5, PTC 34 and minor 2 give "327714,2". A program number of 32768
                        // or more overflows into a negative int, which LoadPowerOnChannel still
                        // unpacks to the same pair.
                        valuesToReturn = (((int)programmNumber << 16) + (int)item.PTC.Value).ToString() + "," + item.MinorNumber;
                    }
                }
            }
            catch
            {
                valuesToReturn = string.Empty;
            }
            return valuesToReturn;
        }
    }
}
