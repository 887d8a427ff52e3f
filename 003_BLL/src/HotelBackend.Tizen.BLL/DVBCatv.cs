/*
 * Handles cable analog channels in three ways. It loads and saves the cable analog channel list
 * through a data object supplied by SetDataObject, reads per-region frequency tables from an XML
 * file beside the application, and converts between a stored power-on value and a channel number
 * in the cable analog list of a ChannelMap. SetDataObject must be called before GetChannelData or
 * SaveChannel, otherwise the null field's exception is turned into a TizenException. The two
 * power-on methods catch every error and return an empty string instead. LoadPowerOnChannel reads
 * the PTC from the low 16 bits of an int, while SavePowerOnChannel returns the PTC and minor
 * number as comma-separated text.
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
    public class DVBCatv : ICATV
    {
        /// <summary>
        /// Assigned only by SetDataObject; GetChannelData and SaveChannel dereference it, so it
        /// must be set before either is called.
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
            // Any database failure, including a null dataObject, is replaced by a TizenException
            // that does not keep the original exception as its inner cause.
            try
            {
                return dataObject.GetCATV();
            }
            catch
            {
                throw new TizenException("DVB CATV get data from database error.");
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
                // The file is read from disk again on every call, using a path built with a
                // backslash separator under TizenGlobalMember.ApplicationAssemblyPath.
                XDocument document = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\Frequencies.xml");
                // Region names must equal localSet exactly and case-sensitively, and Regions
                // without a Name attribute are skipped, so an unknown localSet gives an empty list
                // rather than an error.
                var result = from r in document.Descendants("Region")
                             where r.Attribute("Name") != null && r.Attribute("Name").Value == localSet
                             select r;
                // Takes every Freq element anywhere below an ATV element of the matched regions,
                // in document order; if several regions share the name, their frequencies are
                // concatenated.
                var frequencybyregion = from r1 in result.Descendants("ATV").Descendants("Freq")
                                        select r1;

                if (frequencybyregion != null)
                {
                    foreach (var frequency in frequencybyregion)
                    {
                        // A missing PTC attribute gives PTC 0; the element text is parsed with the
                        // invariant culture, so "474.25" becomes 474.25 whatever the server
                        // locale, and non-numeric text throws into the catch below.
                        FreqList.Add(new Freq { PTC = frequency.Attribute("PTC") != null ? Convert.ToInt32(frequency.Attribute("PTC").Value, CultureInfo.InvariantCulture) : 0, FreqValue = Convert.ToDouble(frequency.Value, CultureInfo.InvariantCulture) });
                    }
                }
            }
            catch
            {
                // A missing file, malformed XML and unparsable numbers all surface as this single
                // TizenException.
                throw new TizenException("DVB CATV Frequency error.");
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
                dataObject.SaveCATV(channelMapCollection);
            }
            catch
            {
                throw new TizenException("DVB ATV save in database error.");
            }
        }

        /// <summary>
        /// to load the power-on channel from the .xml file.
        /// </summary>
        /// <param name="channelMap">the .xml file.</param>
        /// <returns>the power-on channel</returns>
        public String LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenDVBAnalog> analogChannels = null;
            string valuesToReturn = string.Empty;
            try
            {
                // Only the low 16 bits carry the PTC; for example 0x00030015 gives PTC 21, and the
                // upper half is ignored for analog channels.
                ushort ptcno = (ushort)(value & 0x0000FFFF);

                // A null link anywhere in this chain throws and is caught below, giving an empty
                // string.
                analogChannels = channelMap.dvb.dvbCable.DvbCableAnalog.AnalogChannel; //xml file

                valuesToReturn = string.Empty;

                if (analogChannels != null && analogChannels.Count > 0 && analogChannels.Any(d => d.PTC == ptcno))
                {
                    // The first channel whose PTC matches wins and its major number is returned as
                    // text; with no match the empty string is kept.
                    var item = analogChannels.Where(d => d.PTC == ptcno).FirstOrDefault();

                    if (item != null)
                    {
                        valuesToReturn = item.MajorNumber.Value.ToString();
                    }
                }
            }
            catch
            {
                // Errors are not reported, so callers see the same empty string as for a channel
                // that was not found.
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
            List<TizenDVBAnalog> analogChannels = null;
            string valuesToReturn = string.Empty;
            try
            {
                analogChannels = channelMap.dvb.dvbCable.DvbCableAnalog.AnalogChannel; // get channel data
                valuesToReturn = string.Empty;
                long frequency = 0;
                long ptcNumber = 0;
                // The lookup tries major or display number first, then program number, and falls
                // back to PTC 0 and minor "0". value is parsed with Convert.ToInt64 inside each
                // predicate, so a non-numeric value throws a FormatException when the list has
                // items and yields an empty string, while a null or empty list reaches the
                // fallback and gives "0,0".
                string minorNumber = "0";

                //find the items
                if (analogChannels != null && analogChannels.Count > 0 && analogChannels.Any(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)))
                {
                    // When several channels match, the first in list order is used.
                    var item = analogChannels.Where(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)).FirstOrDefault();

                    if (item != null)
                    {
                        ptcNumber = item.PTC.Value;
                        minorNumber = item.MinorNumber.ToString();
                    }
                }
                else if (analogChannels != null && analogChannels.Count > 0 && analogChannels.Any(d => d.ProgramNumber == Convert.ToInt64(value)))
                {
                    // Reached only when no channel has that major or display number.
                    var itemProgrm = analogChannels.Where(d => d.ProgramNumber == Convert.ToInt64(value)).FirstOrDefault();

                    if (itemProgrm != null)
                    {
                        ptcNumber = itemProgrm.PTC.Value;
                        minorNumber = itemProgrm.MinorNumber.ToString();
                    }
                }
                else
                {
                    ptcNumber = 0;
                    minorNumber = "0";
                }

                //concat values
                frequency = (0x000000FF & ptcNumber);
                // frequency holds the PTC masked to its low 8 bits, so a channel with PTC 21 and
                // minor number 0 gives "21,0", while PTC 300 would give 300 & 255 = 44.
                valuesToReturn = frequency.ToString() + "," + minorNumber;
            }
            catch
            {
                valuesToReturn = string.Empty;
            }
            return valuesToReturn;
        }
    }
}
