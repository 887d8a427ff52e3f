/*
 * Fills the satellite tuning fields of DVB channel map entries from transponder and satellite
 * records, and writes new transponder records for entries that lack them. GetSatellite finds each
 * entry's transponder by matching its ChannelNum to tpId. It then copies frequency, symbol rate,
 * polarization, FEC and the owning satellite's name. SaveSatellite first byte-swaps the satellite
 * names held in satList. Then, for each entry with a zero ChannelId or SRVId, it resolves or
 * inserts a satellite row, inserts a transponder row and stores that row's tpId in ChannelNum, the
 * key GetSatellite reads.
 */
using HotelBackend.Tizen.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Text;

namespace HotelBackend.Tizen2018.BLL.DataObject
{

    public class SatelliteDVBDataObject: AbstractSatelliteDataObject
    {
        public SatelliteDVBDataObject(string conn) : base(conn){

        }
        /// <summary>
        /// Every element must be a TizenDVBSatellite, because the cast inside ConvertAll throws
        /// InvalidCastException otherwise. The entries are updated in place, and the same objects
        /// come back in a new list.
        /// </summary>
        public override List<TizenChannelMapEntity> GetSatellite(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            List<TizenDVBSatellite> dvbSatelliteColl = channelMapEntityColl.ConvertAll(b => (TizenDVBSatellite)b);
            List<TizenChannelMapEntity> channelMapColl = new List<TizenChannelMapEntity>();

            try
            {
                foreach (TizenDVBSatellite dvbSatellite in dvbSatelliteColl)
                {
                    // ChannelNum holds a transponder id here, and entries with no matching tpId
                    // are returned unchanged.
                    SAT_TP satRecord = satTPList.Where(d => d.tpId == dvbSatellite.ChannelNum).FirstOrDefault();
                    if (satRecord != null)
                    {
                        // The stored frequency is divided by 1000, so a tpFreq of 11494000 becomes
                        // 11494.0. SaveSatellite multiplies by 1000 to reverse this.
                        dvbSatellite.Frequency = satRecord.tpFreq / 1000.0f;
                        dvbSatellite.SymbolRate = satRecord.tpSr;
                        dvbSatellite.Polarization = (int)satRecord.tpPol;
                        // When the record has no FEC value, the entry keeps whatever FEC it
                        // already had.
                        if (satRecord.tpFec.HasValue)
                            dvbSatellite.FEC = (int)satRecord.tpFec.Value;
                        // The name is copied only when a satellite with the transponder's satId
                        // exists and its name is not null.
                        if (satList != null && satList.Any(d => d.satId == satRecord.satId))
                        {
                            SAT commonSatelliteRecord = satList.Where(d => d.satId == satRecord.satId).FirstOrDefault();
                            if (commonSatelliteRecord != null && commonSatelliteRecord.satName != null)
                            {
                                dvbSatellite.SatelliteName = commonSatelliteRecord.satName;
                            }
                        }
                    
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
           


            channelMapColl = dvbSatelliteColl.ConvertAll(d => (TizenChannelMapEntity)d);
            return channelMapColl;
        }

        public override void SaveSatellite(List<TizenChannelMapEntity> channelMapEntityColl)
        {

            // Each UTF-16 code unit of every non-blank name in satList is byte-swapped in place.
            // For example, 'A' encodes as 41 00, becomes 00 41 and decodes as U+4100. Leading and
            // trailing NUL characters are then trimmed. The name comparisons further down use
            // these swapped names.
            if (satList != null)
            {
           
                foreach (SAT sat in satList)
                {
                    if(sat.satName!=null&& sat.satName.Trim()!=string.Empty)
                    {
                        byte[] Encode = System.Text.Encoding.Unicode.GetBytes(sat.satName);
                        // A second copy serves as the output buffer, so every swap reads from
                        // unchanged bytes. Stepping by two never overruns, because UTF-16 output
                        // always has an even length.
                        byte[] Encoded = System.Text.Encoding.Unicode.GetBytes(sat.satName);
                        for (int i = 0; i < Encode.Length;i= i + 2)
                        {
                            Encoded[i] = Encode[i + 1];
                            Encoded[i + 1] = Encode[i];
                        }
                        string  U16 = System.Text.Encoding.Unicode.GetString(Encoded);
                        sat.satName = U16.Trim('\0');
                    }
                    
                }
               
            }

            List<TizenDVBSatellite> dvbSatelliteColl = channelMapEntityColl.ConvertAll(b => (TizenDVBSatellite)b);

            try
            {
                if (dvbSatelliteColl != null)
                {
                    foreach (TizenDVBSatellite dvb in dvbSatelliteColl)
                    {
                        // Only entries lacking a channel id or a service id get a new transponder
                        // row; all other entries are left alone.
                        if (dvb != null && (dvb.ChannelId == 0 || dvb.SRVId == 0))
                        {
                            long satelliteID = 0;

                            // A name match in satList supplies the satellite id. Otherwise the
                            // entry's own SatelliteId is used, and a SAT row is added unless a row
                            // with that name is already stored.
                            if (satList != null && satList.Any(d => d.satName == dvb.SatelliteName))
                            {
                                SAT commonSatelliteRecord = satList.Where(d => d.satName == dvb.SatelliteName).FirstOrDefault();
                                if (commonSatelliteRecord != null)
                                {
                                    satelliteID = commonSatelliteRecord.satId;
                                }
                            }
                            else
                            {
                                try
                                {
                                    satelliteID = dvb.SatelliteId;
                                   if (!satEntities.SATs.Any(d => d.satName == dvb.SatelliteName))
                                        {
                                        SAT satRecord = new SAT
                                        {
                                            satId = dvb.SatelliteId,
                                            satName = dvb.SatelliteName,                                          
                                            satDir = -1,
                                            satPos = 0,                                     
                                        };

                                        satEntities.SATs.Add(satRecord);
                                        satEntities.SaveChanges();

                                    }
                                }
                                catch
                                {

                                }

                            }

                            // The frequency is scaled back by 1000 and truncated to long, so
                            // 11494.5 becomes 11494500.
                            SAT_TP satTPRecord = new SAT_TP
                            {
                                satId = satelliteID,                         
                                tpFreq = (long)(dvb.Frequency * 1000),
                                tpPol = dvb.Polarization,
                                tpFec = dvb.FEC,
                                tpSr = dvb.SymbolRate
                            };
                            // SaveChanges runs right after each Add, and tpId is read afterwards.
                            // That value is stored in ChannelNum, linking the entry to its
                            // transponder for GetSatellite.
                            satEntities.SAT_TP.Add(satTPRecord);
                            satEntities.SaveChanges();
                            dvb.ChannelNum = satTPRecord.tpId;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }




        }


    }
}
