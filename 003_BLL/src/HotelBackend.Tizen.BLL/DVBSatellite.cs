/*
 * Handles satellite channel data. It loads and saves channel maps through two injected data
 * objects and reads region-specific frequency, satellite and symbol-rate lists from an XML file
 * under the application path. It also converts between a packed power-on channel integer and a
 * channel's display number. SetDataObject and SetSatelliteDataObject must be called before
 * GetChannelData, SaveChannel or SaveSatChannel, because those methods dereference the fields
 * without checking them. Database and XML failures are rethrown as TizenException with a fixed
 * message, while both power-on methods catch every exception and return an empty string instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotelBackend.Tizen.Entity;
using System.Xml.Linq;
using HotelBackend.Tizen.BLL.DataObject;
namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Satellite service
    /// </summary>
    public class DVBSatellite : ISDTV
    {
        /// <summary>
        /// Source of the generic SDTV channel data. GetChannelData reads from it and SaveChannel
        /// writes to it.
        /// </summary>
        private AbstractDataObject dataObject;
        /// <summary>
        /// Satellite-specific data object. It turns the SDTV data into the returned channel map,
        /// and SaveSatChannel stores its result through it.
        /// </summary>
        private AbstractSatelliteDataObject satelliteDataObject;

        /// <summary>
        /// set objects
        /// </summary>
        /// <param name="abstractDataObject"></param> 
        public void SetDataObject(AbstractDataObject abstractDataObject)
        {
            this.dataObject = abstractDataObject;
        }

        /// <summary>
        /// set satellite objects
        /// </summary>
        /// <param name="abstractSatelliteDataObject"></param>
        public void SetSatelliteDataObject(AbstractSatelliteDataObject abstractSatelliteDataObject)
        {
            this.satelliteDataObject = abstractSatelliteDataObject;
        }

        /// <summary>
        /// get Satellite from database or xml
        /// </summary>
        /// <returns></returns>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                List<TizenChannelMapEntity> channelMapCollection = new List<TizenChannelMapEntity>();
                // The SDTV data from dataObject is passed through the satellite data object, which
                // produces the list that is returned. Any failure here, including either field
                // still being null, surfaces only as the TizenException below.
                channelMapCollection = this.satelliteDataObject.GetSatellite(this.dataObject.GetSDTV());

                return channelMapCollection;
            }
            catch
            {
                throw new TizenException("DVB Satellite get data from database error.");
            }
        }

        /// <summary>
        /// get satellite freq
        /// </summary>
        /// <param name="localSet"></param>
        /// <returns></returns>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> freqs = new List<Freq>();
            try
            {
                // The XML file is loaded again on every call. The query keeps only Region elements
                // whose Name attribute exactly equals localSet (case-sensitive), then collects
                // Freq elements nested under Satellite/SatFreq. If no region matches, the result
                // is an empty list.
                XDocument xDoc = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + @"\Frequencies\Frequencies.xml");
                IEnumerable<XElement> frequency = xDoc.Descendants("Region").Where(x => x.Attribute("Name") != null && x.Attribute("Name").Value == localSet).
                                                                  Descendants("Satellite").Descendants("SatFreq").Descendants("Freq");
                if (frequency != null)
                {
                    foreach (XElement freq in frequency)
                    {
                        freqs.Add(new Freq
                        {
                            PTC = freq.Attribute("PTC") != null ? Convert.ToInt32(freq.Attribute("PTC").Value, System.Globalization.CultureInfo.InvariantCulture) : 0,
                            FreqValue = Convert.ToDouble(freq.Value, System.Globalization.CultureInfo.InvariantCulture)
                        });
                    }
                }
            }
            catch (Exception)
            {
                throw new TizenException("DVB Satellite Frequency error.");
            }
            return freqs;
        }

        /// <summary>
        /// get satellite Satellites
        /// </summary>
        /// <param name="localSet"></param>
        /// <returns></returns>
        public List<SatelliteInfo> Satellites(string localSet)
        {
            List<SatelliteInfo> satellites = new List<SatelliteInfo>();
            try
            {
                XDocument xDoc = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + @"\Frequencies\Frequencies.xml");
                // Uses the same region filter as Frequency, taking SatelliteInfo elements under
                // Satellite. The ID attribute is parsed with the current culture and defaults to 0
                // when absent, and the satellite name is the element's text content.
                IEnumerable<XElement> satelliteInfoCollection = xDoc.Descendants("Region").Where(x => x.Attribute("Name") != null && x.Attribute("Name").Value == localSet).
                                                                           Descendants("Satellite").Descendants("SatelliteInfo");
                if (satelliteInfoCollection != null)
                {
                    foreach (XElement satelliteinfo in satelliteInfoCollection)
                    { 
                        satellites.Add(new SatelliteInfo
                                   {
                                       ID = satelliteinfo.Attribute("ID") != null ? Convert.ToInt32(satelliteinfo.Attribute("ID").Value) : 0,
                                       Name = satelliteinfo.Value
                                   });
                    }
                }
            }
            catch
            {
                throw new TizenException("DVB Satellite get Satellite error.");
            }
            return satellites;
        }

        /// <summary>
        /// get satellite sym
        /// </summary>
        /// <param name="localSet"></param>
        /// <returns></returns>
        public List<Sym> SymbolRates(string localSet)
        {
            List<Sym> symbols = new List<Sym>();
            try
            {
                XDocument xDoc = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + @"\Frequencies\Frequencies.xml");
                // Unlike the other two readers, this takes Sym elements under any SymbolRates
                // element in the region, not only those inside Satellite. long.Parse throws on
                // empty or non-numeric text, which ends the call with TizenException.
                IEnumerable<XElement> symbolRates = xDoc.Descendants("Region").Where(x => x.Attribute("Name") != null && x.Attribute("Name").Value == localSet).
                                                                           Descendants("SymbolRates").Descendants("Sym");
                if (symbolRates != null)
                {
                    foreach (XElement sym in symbolRates)
                    {
                        symbols.Add(new Sym
                        {
                            SymValue = long.Parse(sym.Value)
                        });
                    }
                }

            }
            catch
            {
                throw new TizenException("DVB Satellite get Symbol Rates error.");
            }
            return symbols;
        }

        /// <summary>
        /// satellite save
        /// </summary>
        /// <param name="channelMapCollection"></param>
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                this.dataObject.SaveSDTV(channelMapCollection);
            }
            catch (Exception)
            {
                throw new TizenException("DVB Satellite save in database error.");
            }
        }

        /// <summary>
        /// satellite save
        /// </summary>
        /// <param name="channelMapCollection"></param>
        public void SaveSatChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                // Satellite IDs are always looked up in the "EU" region here, whatever region the
                // channels came from.
                List<SatelliteInfo> satellites = Satellites("EU");
                // Every entry must be castable to TizenDVBSatellite; otherwise the cast throws and
                // the save is reported as a database error.
                List<TizenDVBSatellite> tizenSatelliteDb = channelMapCollection.ConvertAll(b => (TizenDVBSatellite)b);
                if (tizenSatelliteDb != null)
                {
                    foreach (TizenDVBSatellite b in tizenSatelliteDb)
                    {
                        // Matching is by exact satellite name, and the first entry wins when names
                        // repeat. A channel whose name matches nothing keeps its existing
                        // SatelliteId.
                        if (satellites.Any(d => d.Name != null && d.Name == b.SatelliteName))
                        {
                            SatelliteInfo sat = satellites.Where(d => d.Name != null && d.Name == b.SatelliteName).FirstOrDefault();
                            if (sat != null)
                                b.SatelliteId = sat.ID;
                        }
                    }
                    // The list passed in is what gets saved through the satellite data object.
                    this.satelliteDataObject.SaveSatellite(channelMapCollection);
                }
            }
            catch
            {
                throw new TizenException("DVB Satellite save in database error.");
            }
        }

        /// <summary>
        /// Satellite LoadPowerOnChannel
        /// </summary>
        /// <param name="channelMap"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string LoadPowerOnChannel(ChannelMap channelMap, int value)
        {
            List<TizenDVBSatellite> tizenDvbsatCollection = null;
            string strPowerChannel = string.Empty;
            try
            {
                {
                    // The low 16 bits of value hold the channel number and the high 16 bits the
                    // service ID. For example, 6619139 (0x00650003) gives ptcno 3 and serID 101.
                    ushort ptcno = (ushort)(value & 0xFFFF);
                    ushort serID = (ushort)((value & 0xFFFF0000) >> 16);
                    tizenDvbsatCollection = channelMap.dvb.dvbSatellite.DvbSatelliteDigital.DigitalChannel;
                    strPowerChannel = string.Empty;
                    // The channel-number match is tried first, and the service-ID match only when
                    // no channel number matches. If the channel-number entry has a null
                    // DisplayNumber, the result is empty and the service ID is not tried.
                    if (tizenDvbsatCollection != null && tizenDvbsatCollection.Count > 0 && tizenDvbsatCollection.Any(d => d.ChannelNum == ptcno))
                    {
                        var tizenDvbsatEntity = tizenDvbsatCollection.Where(d => d.ChannelNum == ptcno).FirstOrDefault();
                        if (tizenDvbsatEntity != null && tizenDvbsatEntity.DisplayNumber != null)
                        {
                            // The display number goes through Int64 to a plain decimal string, so
                            // 12 becomes "12".
                            strPowerChannel = Convert.ToInt64(tizenDvbsatEntity.DisplayNumber).ToString();
                        }
                    }
                    else if (tizenDvbsatCollection != null && tizenDvbsatCollection.Count > 0 && tizenDvbsatCollection.Any(d => d.ProgramNumber != null && d.ProgramNumber == serID))
                    {
                        TizenDVBSatellite tizenDvbsatEntity = tizenDvbsatCollection.Where(d => d.ProgramNumber == serID).FirstOrDefault();
                        if (tizenDvbsatEntity != null)
                        {
                            // This branch does not check DisplayNumber for null; a null value
                            // converts to 0 and gives "0".
                            strPowerChannel = Convert.ToInt64(tizenDvbsatEntity.DisplayNumber).ToString();
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as a null link in the channelMap path, yields an empty string
                // instead of an exception.
                strPowerChannel = string.Empty;
            }
            return strPowerChannel;
        }

        /// <summary>
        /// S SavePowerOnChannel
        /// </summary>
        /// <param name="channelMap"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string SavePowerOnChannel(ChannelMap channelMap, string value)
        {
            List<TizenDVBSatellite> tizenDvbsatCollection = null;
            string strPowerChannel = string.Empty;
            try
            {
                // A null or empty value returns an empty string without touching the channel map.
                if (value != null && value != string.Empty)
                {

                    tizenDvbsatCollection = channelMap.dvb.dvbSatellite.DvbSatelliteDigital.DigitalChannel;
                    strPowerChannel = string.Empty;
                    // The value is first treated as a program (service) number and, only if
                    // nothing matches, as a display number. Non-numeric text makes Convert.ToInt64
                    // throw, and the catch returns an empty string.
                    if (tizenDvbsatCollection != null && tizenDvbsatCollection.Count > 0 && tizenDvbsatCollection.Any(d => d.ProgramNumber == Convert.ToInt64(value)))
                    {
                        var tizenDvbsatEntity = tizenDvbsatCollection.Where(d => d.ProgramNumber == Convert.ToInt64(value)).FirstOrDefault();
                        long channelNum = 0;
                        if (tizenDvbsatEntity != null)
                        {
                            // A ChannelNum of 0 counts as unassigned, so the entry gets one above
                            // the highest ChannelNum in the list. For example, a maximum of 40
                            // gives 41.
                            if (tizenDvbsatEntity.ChannelNum != 0)
                            {
                                channelNum = tizenDvbsatEntity.ChannelNum;
                            }
                            else
                            {
                                channelNum = tizenDvbsatCollection.Max(d => d.ChannelNum) + 1;
                            }
                            // ProgramNumber is known to be non-null here, because the entry was
                            // found by comparing it with the value.
                            int serID = (int)tizenDvbsatEntity.ProgramNumber.Value;
                            // This is the reverse of LoadPowerOnChannel's packing. Service 101 on
                            // channel 3 gives 101 << 16 + 3 = 6619139, and the result is that
                            // number, a comma, then MinorNumber.
                            strPowerChannel = ((serID << 16) + channelNum).ToString();
                            strPowerChannel = strPowerChannel + "," + tizenDvbsatEntity.MinorNumber;
                        }
                    }
                    else if (tizenDvbsatCollection != null && tizenDvbsatCollection.Count > 0 && tizenDvbsatCollection.Any(d => d.DisplayNumber == Convert.ToInt64(value)))
                    {
                        TizenDVBSatellite tizenDvbsatEntity = tizenDvbsatCollection.Where(d => d.DisplayNumber == Convert.ToInt64(value)).FirstOrDefault();
                        long channelNum = 0;
                        if (tizenDvbsatEntity != null)
                        {
                            if (tizenDvbsatEntity.ChannelNum != 0)
                            {
                                channelNum = tizenDvbsatEntity.ChannelNum;
                            }
                            else
                            {
                                channelNum = tizenDvbsatCollection.Max(d => d.ChannelNum) + 1;
                            }
                            // Here the entry was found by display number, so ProgramNumber may be
                            // null; Convert.ToInt32 turns null into 0, which leaves the high 16
                            // bits at zero.
                            int serID = Convert.ToInt32(tizenDvbsatEntity.ProgramNumber);
                            strPowerChannel = ((serID << 16) + channelNum).ToString();
                            strPowerChannel = strPowerChannel + "," + tizenDvbsatEntity.MinorNumber;
                        }

                    }
                }
            }
            catch
            {
                // Any failure during lookup or conversion produces an empty string.
                strPowerChannel = string.Empty;
            }
            return strPowerChannel;
        }
    }
}
