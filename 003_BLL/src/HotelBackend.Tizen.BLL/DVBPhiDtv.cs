/*
 * Handles the digital channels under dvb.dvbAir of a channel map. It reads and saves their rows
 * through a data object supplied by SetDataObject, and builds a region's frequency list from the
 * DTV section of Frequencies.xml. It also converts the power-on channel between a user-entered
 * major or display number and an integer that packs program number and PTC. SetDataObject must run
 * before GetChannelData or SaveChannel. The power-on methods catch every error and return an empty
 * string.
 */
#region using directives
using System;
using System.Collections.Generic;
using System.Linq;
using HotelBackend.Tizen.Entity;
using HotelBackend.Tizen.BLL.DataObject;
using System.Xml.Linq;
using System.Globalization;
#endregion

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Class represents dvb phi dtv
    /// </summary>
    public class DVBPhiDtv : IDTV
    {
        /// <summary>
        /// Null until SetDataObject runs; calls made before that end in a TizenException.
        /// </summary>
        AbstractDataObject dataObject;

        public void SetDataObject(AbstractDataObject abstractDataObject)
        {
            dataObject = abstractDataObject;
        }

        /// <summary>
        /// Method to get tizen channel map data from database
        /// </summary>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                return dataObject.GetDTV();
            }
            catch
            {
                throw new TizenException("DVB Phi DTV get data from database error.");
            }
        }

        /// <summary>
        /// Method to get frequency set from Frequencies.xml file
        /// </summary>
        /// <param name="localSet">Local set value selected by User on UI</param>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> objFreqs = new List<Freq>();
            try
            {
                XDocument xdoc = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\Frequencies.xml");
                // Same lookup as for analog frequencies, but only Freq elements under DTV are
                // read. An unknown region yields an empty list, while a missing file or a bad
                // number raises a TizenException.
                IEnumerable<XElement> frequencieslist = xdoc.Descendants("Region").Where(x => x.Attribute("Name") != null && x.Attribute("Name").Value == localSet).Descendants("DTV").Descendants("Freq");

                if (frequencieslist != null)
                {
                    foreach (XElement node in frequencieslist)
                    {
                        objFreqs.Add(new Freq()
                        {
                            PTC = node.Attribute("PTC") != null ? Convert.ToInt32(node.Attribute("PTC").Value, CultureInfo.InvariantCulture) : 0,
                            FreqValue = Convert.ToDouble(node.Value, CultureInfo.InvariantCulture)
                        });
                    }
                }
            }
            catch
            {
                throw new TizenException("DVB Phi DTV Frequency error.");
            }
            return objFreqs;
        }

        /// <summary>
        /// Method to save tizen channel map data into database
        /// </summary>
        /// <param name="channelMapCollection">List of Tizen Channel Map Entity to save in database</param>
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                dataObject.SaveDTV(channelMapCollection);
            }
            catch
            {
                throw new TizenException("DVB Phi DTV save in database error.");
            }
        }

        /// <summary>
        /// Method to get Power On Channel
        /// </summary>
        /// <param name="channelMap">Channel Map</param>
        /// <param name="value">Power On Channel</param>
        /// <returns>Power On Channel</returns>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            IList<TizenDVBDigital> tizenDigitalCollection = null;
            string powerOnPTC = string.Empty;
            try
            {

                // The stored value packs the PTC in its low 16 bits and the program number in its
                // high 16 bits. For example, 196642, which is (3 << 16) + 34, gives program 3 and
                // PTC 34.
                ushort channelNo = (ushort)(value & 0xFFFF);
                ushort programmNumber = (ushort)((value & 0xFFFF0000) >> 16);

                IList<Freq> objFreqs = new List<Freq>();

                tizenDigitalCollection = channelMap.dvb.dvbAir.DvbAirDigital.DigitalChannel;
                powerOnPTC = string.Empty;
                // Both program number and PTC must match. The first such channel supplies its
                // MajorNumber as the result, and no match leaves the result empty.
                if (tizenDigitalCollection != null && tizenDigitalCollection.Count > 0 && tizenDigitalCollection.Any(d => d.ProgramNumber == programmNumber && d.PTC == channelNo))
                {
                    TizenDVBDigital tizenDigital = tizenDigitalCollection.Where(d => d.ProgramNumber == programmNumber && d.PTC == channelNo).FirstOrDefault();
                    if (tizenDigital != null)
                    {
                        var majorNo = (int)tizenDigital.MajorNumber.Value;
                        var minorNo = (int)tizenDigital.MinorNumber.Value;
                        powerOnPTC = majorNo.ToString();
                    }
                }
            }
            catch
            {
                powerOnPTC = string.Empty;
            }
            return powerOnPTC;
        }

        /// <summary>
        /// Method to save Power On Channel
        /// </summary>
        /// <param name="channelMap">Channel Map</param>
        /// <param name="value">Power On Channel</param>
        /// <returns>Power On Channel</returns>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            IList<TizenDVBDigital> tizenDigitalCollection = null;
            string powerOnChannelInfo = string.Empty;
            try
            {
                tizenDigitalCollection = channelMap.dvb.dvbAir.DvbAirDigital.DigitalChannel;
                powerOnChannelInfo = string.Empty;
                // Only MajorNumber and DisplayNumber are compared, with no ProgramNumber fallback.
                // No match returns an empty string rather than a packed value.
                if (tizenDigitalCollection != null && tizenDigitalCollection.Count > 0 && tizenDigitalCollection.Any(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)))
                {
                    TizenDVBDigital tizenDigital = tizenDigitalCollection.Where(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)).FirstOrDefault();
                    if (tizenDigital != null)
                    {
                        long freqValue = (long)tizenDigital.Frequency;
                        int programmNumber = (int)tizenDigital.ProgramNumber.Value;
                        // Packs the channel's own program number above its PTC, the form
                        // LoadPowerOnChannel decodes, and appends the minor number: program 3, PTC
                        // 34 and minor 1 give "196642,1". A missing ProgramNumber or PTC value
                        // throws, is caught, and yields an empty string.
                        powerOnChannelInfo = ((programmNumber << 16) + (int)tizenDigital.PTC.Value) + "," + tizenDigital.MinorNumber;
                    }
                }
            }
            catch { powerOnChannelInfo = string.Empty; }
            return powerOnChannelInfo;
        }
    }
}
