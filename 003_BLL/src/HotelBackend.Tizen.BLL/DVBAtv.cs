/*
 * Handles the analog channels under dvb.dvbAir of a channel map. It reads and saves their rows
 * through a data object supplied by SetDataObject, and builds a region's frequency list from the
 * ATV section of Frequencies.xml. It also converts the power-on channel between a user-entered
 * channel number and a packed integer. SetDataObject must run before GetChannelData or
 * SaveChannel, because both go through the stored data object. The power-on methods work on a
 * ChannelMap the caller has already loaded, and they return an empty string instead of throwing
 * when anything fails.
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
    /// Class represents dvb atv
    /// </summary>
    public class DVBAtv : IATV
    {
        /// <summary>
        /// Null until SetDataObject runs. Until then GetChannelData and SaveChannel fail, and that
        /// failure is rethrown as a TizenException that carries none of the original detail.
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
                return dataObject.GetATV();
            }
            catch
            {
                throw new TizenException("DVB ATV get data from database error.");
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
                // Region names must equal localSet exactly, case included; if no Region matches,
                // the query yields nothing and an empty list is returned. Only Freq elements under
                // an ATV element are taken, so the region's DTV entries are skipped.
                IEnumerable<XElement> frequencieslist = xdoc.Descendants("Region").Where(x => x.Attribute("Name") != null && x.Attribute("Name").Value == localSet).Descendants("ATV").Descendants("Freq");

                if (frequencieslist != null)
                {
                    foreach (XElement node in frequencieslist)
                    {
                        // A Freq without a PTC attribute gets PTC 0. Values parse with the
                        // invariant culture, so "55.25" reads as 55.25 on any machine locale; a
                        // value that fails to parse aborts the whole load with a TizenException.
                        objFreqs.Add(new Freq()
                        {
                            PTC = node.Attribute("PTC") != null ? Convert.ToInt32(node.Attribute("PTC").Value, CultureInfo.InvariantCulture) : 0,
                            FreqValue = Convert.ToDouble(node.Value, CultureInfo.InvariantCulture)
                        });
                    }
                }
            }
            catch (Exception)
            {
                throw new TizenException("DVB ATV Frequency error.");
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
                dataObject.SaveATV(channelMapCollection);
            }
            catch
            {
                throw new TizenException("DVB ATV save in database error.");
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
            IList<TizenDVBAnalog> analogChannels = null;
            string powerOnChannel = string.Empty;
            try
            {
                // The low 16 bits of the stored value hold the PTC and the high bits are ignored
                // here. For example, 327701, which is (5 << 16) + 21, gives PTC 21.
                ushort channelNo = (ushort)(value & 0xFFFF);
                analogChannels = channelMap.dvb.dvbAir.DvbAirAnalog.AnalogChannel;
                powerOnChannel = string.Empty;
                // The first channel with that PTC wins; if none matches, or its MajorNumber has no
                // value, the result stays empty.
                if (analogChannels != null && analogChannels.Count > 0 && analogChannels.Any(d=>d.PTC == channelNo))
                {
                    TizenDVBAnalog analogChannel = analogChannels.Where(d=>d.PTC == channelNo).FirstOrDefault();
                    if (analogChannel != null)
                    {
                        powerOnChannel = analogChannel.MajorNumber.Value.ToString();
                    }
                }
            }
            catch
            {
                powerOnChannel = string.Empty;
            }
            return powerOnChannel;
        }       

        /// <summary>
        /// Method to save Power On Channel
        /// </summary>
        /// <param name="channelMap">Channel Map</param>
        /// <param name="value">Power On Channel</param>
        /// <returns>Power On Channel</returns>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            IList<TizenDVBAnalog> analogChannels = null;
            string powerOnChannelInfo = string.Empty;
            try
            {
                analogChannels = channelMap.dvb.dvbAir.DvbAirAnalog.AnalogChannel;
                powerOnChannelInfo = string.Empty;
                var chNo = 0L;
                var disChNo = 0L;
                var minorNo = "0";

                // The entered number is matched first against MajorNumber or DisplayNumber, and
                // ProgramNumber is tried only when neither matches. A non-numeric value throws in
                // Convert.ToInt64, and the method returns an empty string.
                if (analogChannels != null && analogChannels.Count > 0 && analogChannels.Any(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)))
                {
                    TizenDVBAnalog analogChannel = analogChannels.Where(d => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)).FirstOrDefault();
                    if (analogChannel != null)
                    {
                        chNo = analogChannel.PTC.Value;
                        minorNo = analogChannel.MinorNumber.ToString();
                    }
                }
                else
                {
                    if (analogChannels != null && analogChannels.Count > 0 && analogChannels.Any(d => d.ProgramNumber == Convert.ToInt64(value)))
                    {
                        TizenDVBAnalog analogChannel = analogChannels.Where(d => d.ProgramNumber == Convert.ToInt64(value)).FirstOrDefault();
                        if (analogChannel != null)
                        {
                            chNo = analogChannel.PTC.Value;
                            minorNo = analogChannel.MinorNumber.ToString();
                        }
                    }
                }

                // The entered number goes in the high 16 bits and the matched PTC in the low 16
                // bits, which LoadPowerOnChannel splits again. With "5" matching a channel at PTC
                // 21 with minor 0, the result is "327701,0". With no match, chNo stays 0 and
                // minorNo stays "0", giving "327680,0".
                disChNo = (Int32.Parse(value) << 16) + (Int32)chNo;
                powerOnChannelInfo = disChNo.ToString() + "," + minorNo;
            }
            catch { powerOnChannelInfo = string.Empty; }
            return powerOnChannelInfo;
        }
    }
}
