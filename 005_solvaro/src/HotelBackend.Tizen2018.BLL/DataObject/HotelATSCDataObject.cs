/*
 * Reads and writes an ATSC channel map, one channel type at a time, against a database reached
 * through the shared hotelEntities context. The Get methods join cached channel rows to their
 * service rows by chId and filter by channel type. They project typed channel entities carrying
 * genre ids, a language and a favourites bitmask. The Save methods take an edited list of those
 * entities and reconcile the database: they delete services of that type missing from the list
 * (with their dependent rows and any channel left without services), insert entities whose
 * ChannelId or SRVId is zero, and update the rest. Names pass through one UTF-16 byte swap in both
 * directions, and favourites travel as a 1/2/4 bitmask that GetFavouriteValue builds and
 * InsertReocrdInBank expands.
 */
using HotelBackend.Tizen.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    /// <summary>
    /// ATSC implementation of the per-channel-type Get and Save overrides of AbstractDataObject.
    /// Every list it reads (channelList, srvList, genreList, srvCNTRYList, srvBankList, srvIPTVList
    /// and the other srv*List fields) and the hotelEntities context it writes through come from the
    /// base class. No fields are declared here.
    /// </summary>
    public class HotelATSCDataObject : AbstractDataObject
    {
        #region Constructor Declaration   
        /// <summary>
        /// The connection string goes unchanged to the base constructor. Any loading of the cached
        /// lists used below happens there, not in this class.
        /// </summary>
        public HotelATSCDataObject(string conn) : base(conn)
        {

        }

        #endregion

        #region Over-Ridden Method for Getting Channels
        /// <summary>
        /// Returns the terrestrial analog services. The join on chId is an inner join: a channel
        /// without a service, or a service whose chId matches no channel, is dropped. A channel
        /// carrying several services yields one entity per service. Genre is fixed at 0, GenreList
        /// holds every hotel genre id linked to the service, and Language is the first linked
        /// country id, or 0 when the service has none.
        /// </summary>
        public override List<TizenChannelMapEntity> GetATV()
        {
            var channelMapList = new List<TizenChannelMapEntity>();
            // ToList runs the projection once, so the loop below edits the same entity objects
            // that are finally returned.
            var atscAnalog = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                              where a.channels.chType == (int)ChannelType.TerrestrialAnalog
                              select new TizenATSCAnalog
                              {
                                  // ChannelId and SRVId are the keys the Save methods later use to
                                  // tell an update (both non-zero) from an insert (either one
                                  // zero). They must survive the round trip through the caller
                                  // unchanged.
                                  ChannelId = a.channels.chId,
                                  SRVId = a.srv.srvId,
                                  ChannelName = a.srv.srvName,
                                  DisplayNumber = a.srv.major,
                                  MinorNumber = a.srv.minor,
                                  PTC = a.channels.chNum,
                                  Hidden = Convert.ToByte(a.srv.hidden),
                                  Genre = 0,
                                  GenreList = new Genre()
                                  {
                                      GenreCollection = (from coun in genreList
                                                         where coun.srvId == a.srv.srvId
                                                         select Convert.ToInt32(coun.htGnrId)).ToList()
                                  },
                                  Language = (from coun in srvCNTRYList
                                              where coun.srvId == a.srv.srvId
                                              select Convert.ToInt32(coun.cntryId)).FirstOrDefault(),
                              }).ToList();

            string reversedStr;
            List<long> lstFavBank;

            // reG1 holds the name's UTF-16LE bytes as read. recG2 is a second, identical encoding
            // that receives the swapped bytes, so the loop never reads a byte it has already
            // swapped.
            byte[] reG1;
            byte[] recG2;
            foreach (var m in atscAnalog)
            {
                // A null or whitespace-only name is left exactly as stored. The favourites lookup
                // after this block still runs for such a service.
                if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                {
                    reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                    recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                    // Encoding.Unicode produces two bytes per UTF-16 code unit, so the length is
                    // even and i + 1 stays in range. Swapping each pair turns 'A' (41 00) into 00
                    // 41, which decodes as U+4100. Swapping again gives 'A' back. The Save methods
                    // run this identical loop, so a name read here and saved unchanged is stored
                    // with its original bytes.
                    for (int i = 0; i < reG1.Length; i += 2)
                    {
                        recG2[i] = reG1[i + 1];
                        recG2[i + 1] = reG1[i];
                    }

                    reversedStr = Encoding.Unicode.GetString(recG2);
                    // A U+0000 code unit is the same after swapping. Any at the start or end of
                    // the swapped name are stripped here, while ones in the middle stay.
                    m.ChannelName = reversedStr.Trim('\0');
                }
                // Gathers every bank id linked to this service in the cached bank rows. When there
                // are none, Favourites is not assigned in this method.
                lstFavBank = (from banks in srvBankList
                              where banks.srvId == m.SRVId
                              select banks.bankId).ToList();
                // GetFavouriteValue packs the banks into the 1, 2 and 4 bits, so the result is at
                // most 7 and the byte cast loses nothing. Example: banks 1 and 2 give 3.
                if (lstFavBank != null && lstFavBank.Count > 0)
                    m.Favourites = (byte)GetFavouriteValue(lstFavBank);
            }

            // The identity delegate only upcasts each TizenATSCAnalog to TizenChannelMapEntity.
            // The returned list holds the same objects, which is what lets SaveATV cast them back.
            channelMapList = atscAnalog.ConvertAll<TizenChannelMapEntity>(
                                             delegate (TizenATSCAnalog d) { return d; });

            return channelMapList;
        }

        /// <summary>
        /// Returns the terrestrial digital services. Compared with the analog case it also carries
        /// ProgramNumber, Modulation from the channel and TSId. The service's minor number fills
        /// both DisplayNumber2 and MinorNumber.
        /// </summary>
        public override List<TizenChannelMapEntity> GetDTV()
        {
            var channelMapList = new List<TizenChannelMapEntity>();

            var atscDigital = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                               where a.channels.chType == (int)ChannelType.TerrestrialDigital
                               select new TizenATSCDigital
                               {
                                   // Within this projection, TSId falls back to 0 when the
                                   // service's tsid is null, and PTC is the channel's chNum.
                                   // DisplayNumber1 and DisplayNumber2 are what SaveDTV later
                                   // writes to major and minor.
                                   ChannelId = a.channels.chId,
                                   SRVId = a.srv.srvId,
                                   ChannelName = a.srv.srvName,
                                   DisplayNumber1 = a.srv.major,
                                   DisplayNumber2 = a.srv.minor,
                                   MinorNumber = a.srv.minor,
                                   ProgramNumber = a.srv.progNum,
                                   PTC = a.channels.chNum,
                                   Modulation = a.channels.mod,
                                   TSId = a.srv.tsid != null ? a.srv.tsid : 0,
                                   Hidden = Convert.ToByte(a.srv.hidden),
                                   Genre = 0,
                                   GenreList = new Genre()
                                   {
                                       GenreCollection = (from coun in genreList
                                                          where coun.srvId == a.srv.srvId
                                                          select Convert.ToInt32(coun.htGnrId)).ToList()
                                   },
                                   Language = (from coun in srvCNTRYList
                                               where coun.srvId == a.srv.srvId
                                               select Convert.ToInt32(coun.cntryId)).FirstOrDefault(),
                               }).ToList();

            string reversedStr;
            List<long> lstFavBank;

            byte[] reG1;
            byte[] recG2;
            // Post-processing for each digital entity: first the name swap, then, inside a second
            // check on the already swapped name, the favourites lookup.
            foreach (var m in atscDigital)
            {
                // Same swap-and-trim as GetATV, applied once to ChannelName.
                if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                {
                    reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                    recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                    for (int i = 0; i < reG1.Length; i += 2)
                    {
                        recG2[i] = reG1[i + 1];
                        recG2[i + 1] = reG1[i];
                    }

                    reversedStr = Encoding.Unicode.GetString(recG2);
                    m.ChannelName = reversedStr.Trim('\0');
                }
                if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                {
                    reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                    recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                    for (int i = 0; i < reG1.Length; i += 2)
                    {
                        recG2[i] = reG1[i + 1];
                        recG2[i + 1] = reG1[i];
                    }
                    reversedStr = Encoding.Unicode.GetString(recG2);

                    // Here the favourites lookup is nested in the name check, so a service whose
                    // name is null or whitespace gets no Favourites value from this method, unlike
                    // GetATV and GetCDTV.
                    lstFavBank = (from banks in srvBankList
                                  where banks.srvId == m.SRVId
                                  select banks.bankId).ToList();
                    // Assigned without a byte cast, unlike the analog entities. The value is still
                    // between 0 and 7.
                    if (lstFavBank != null && lstFavBank.Count > 0)
                        m.Favourites = GetFavouriteValue(lstFavBank);
                }
            }

            // Upcasts the digital entities to the base type without copying them.
            channelMapList = atscDigital.ConvertAll<TizenChannelMapEntity>(
                                            delegate (TizenATSCDigital d) { return d; });

            return channelMapList;
        }

        /// <summary>
        /// Same projection and post-processing as GetATV, but it selects channel type
        /// CableAnalogAir. The entities are TizenATSCAnalog as well, so SaveCATV can cast them
        /// back.
        /// </summary>
        public override List<TizenChannelMapEntity> GetCATV()
        {
            var channelMapList = new List<TizenChannelMapEntity>();
            // The join and filter read only the cached channel and service lists; no database
            // query is issued here.
            var atscAnalog = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                              where a.channels.chType == (int)ChannelType.CableAnalogAir
                              select new TizenATSCAnalog
                              {
                                  ChannelId = a.channels.chId,
                                  SRVId = a.srv.srvId,
                                  ChannelName = a.srv.srvName,
                                  DisplayNumber = a.srv.major,
                                  MinorNumber = a.srv.minor,
                                  PTC = a.channels.chNum,
                                  Hidden = Convert.ToByte(a.srv.hidden),
                                  Genre = 0,
                                  GenreList = new Genre()
                                  {
                                      GenreCollection = (from coun in genreList
                                                         where coun.srvId == a.srv.srvId
                                                         select Convert.ToInt32(coun.htGnrId)).ToList()
                                  },
                                  Language = (from coun in srvCNTRYList
                                              where coun.srvId == a.srv.srvId
                                              select Convert.ToInt32(coun.cntryId)).FirstOrDefault(),
                              }).ToList();

            string reversedStr;
            List<long> lstFavBank;

            byte[] reG1;
            byte[] recG2;
            foreach (var m in atscAnalog)
            {
                if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                {
                    reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                    recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                    for (int i = 0; i < reG1.Length; i += 2)
                    {
                        recG2[i] = reG1[i + 1];
                        recG2[i + 1] = reG1[i];
                    }

                    reversedStr = Encoding.Unicode.GetString(recG2);
                    m.ChannelName = reversedStr.Trim('\0');
                }
                // As in GetATV, the bank lookup runs for every cable analog service, whether or
                // not its name was swapped.
                lstFavBank = (from banks in srvBankList
                              where banks.srvId == m.SRVId
                              select banks.bankId).ToList();
                if (lstFavBank != null && lstFavBank.Count > 0)
                    m.Favourites = (byte)GetFavouriteValue(lstFavBank);
            }

            // The returned list shares its objects with atscAnalog, so the swapped names and
            // favourites set above are what the caller receives.
            channelMapList = atscAnalog.ConvertAll<TizenChannelMapEntity>(

                                             delegate (TizenATSCAnalog d) { return d; });

            return channelMapList;
        }

        /// <summary>
        /// Same fields as GetDTV for channel type CableDigitalAir. Here the name is swapped once,
        /// and the favourites lookup runs for every service regardless of its name.
        /// </summary>
        public override List<TizenChannelMapEntity> GetCDTV()
        {
            var channelMapList = new List<TizenChannelMapEntity>();

            var atscDigital = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                               where a.channels.chType == (int)ChannelType.CableDigitalAir
                               select new TizenATSCDigital
                               {
                                   // TSId again becomes 0 for a null tsid. Modulation comes from
                                   // the channel row, not the service.
                                   ChannelId = a.channels.chId,
                                   SRVId = a.srv.srvId,
                                   ChannelName = a.srv.srvName,
                                   DisplayNumber1 = a.srv.major,
                                   DisplayNumber2 = a.srv.minor,
                                   MinorNumber = a.srv.minor,
                                   ProgramNumber = a.srv.progNum,
                                   PTC = a.channels.chNum,
                                   Modulation = a.channels.mod,
                                   TSId = a.srv.tsid != null ? a.srv.tsid : 0,
                                   Hidden = Convert.ToByte(a.srv.hidden),
                                   Genre = 0,
                                   GenreList = new Genre()
                                   {
                                       GenreCollection = (from coun in genreList
                                                          where coun.srvId == a.srv.srvId
                                                          select Convert.ToInt32(coun.htGnrId)).ToList()
                                   },
                                   Language = (from coun in srvCNTRYList
                                               where coun.srvId == a.srv.srvId
                                               select Convert.ToInt32(coun.cntryId)).FirstOrDefault(),
                               }).ToList();

            string reversedStr;
            List<long> lstFavBank;

            byte[] reG1;
            byte[] recG2;
            // For each cable digital entity: the swap-and-trim on a non-blank name, then the
            // favourites lookup.
            foreach (var m in atscDigital)
            {
                if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                {
                    reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                    recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                    for (int i = 0; i < reG1.Length; i += 2)
                    {
                        recG2[i] = reG1[i + 1];
                        recG2[i + 1] = reG1[i];
                    }

                    reversedStr = Encoding.Unicode.GetString(recG2);
                    m.ChannelName = reversedStr.Trim('\0');
                }
                lstFavBank = (from banks in srvBankList
                              where banks.srvId == m.SRVId
                              select banks.bankId).ToList();
                // An empty bank list leaves Favourites unassigned. Otherwise it becomes the 0 to 7
                // bitmask from GetFavouriteValue.
                if (lstFavBank != null && lstFavBank.Count > 0)
                    m.Favourites = GetFavouriteValue(lstFavBank);

            }

            // Plain upcast to the base entity type, as in the other readers.
            channelMapList = atscDigital.ConvertAll<TizenChannelMapEntity>(
                                             delegate (TizenATSCDigital d) { return d; }
                                             );

            return channelMapList;
        }

        /// <summary>
        /// Returns a new, empty list on every call. No channel type is read for this slot.
        /// </summary>
        public override List<TizenChannelMapEntity> GetSDTV()
        {
            var channelMapList = new List<TizenChannelMapEntity>();
            return channelMapList;
        }

        /// <summary>
        /// Returns the services on channels of type ATSCIPTV. They carry the ATSC digital fields
        /// plus the program guide flag and address details taken from the hotel IPTV rows linked by
        /// srvId.
        /// </summary>
        public override List<TizenChannelMapEntity> GetIPTV()
        {
            var channelMapList = new List<TizenChannelMapEntity>();
            try
            {
                // DRM is derived, not stored. With no IPTV row for the service it is 1. With rows,
                // it is 0 if any of them has an empty htlPort and 1 otherwise. Example: one row
                // with port "" gives 0, and one row with port "5000" gives 1. SaveIPTV stores the
                // flag the same way, writing an empty port whenever DRM is not 1.
                var tizenIPTV = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                                 where a.channels.chType == (int)ChannelType.ATSCIPTV
                                 select new TizenATSCIPTV
                                 {
                                     // ProgramGuide is the service's ipg flag as 0 or 1. Url and
                                     // IPPort each come from the first IPTV row for the service
                                     // and are null when it has none.
                                     ChannelId = a.channels.chId,
                                     SRVId = a.srv.srvId,
                                     ChannelName = a.srv.srvName,
                                     DisplayNumber1 = a.srv.major,
                                     DisplayNumber2 = a.srv.minor,
                                     MinorNumber = a.srv.minor,
                                     ProgramNumber = a.srv.progNum,
                                     ProgramGuide = Convert.ToByte(a.srv.ipg),
                                     PTC = a.channels.chNum,
                                     Modulation = a.channels.mod,
                                     Hidden = Convert.ToByte(a.srv.hidden),
                                     Genre = 0,
                                     GenreList = new Genre()
                                     {
                                         GenreCollection = (from coun in genreList
                                                            where coun.srvId == a.srv.srvId
                                                            select Convert.ToInt32(coun.htGnrId)).ToList()
                                     },
                                     Language = (from coun in srvCNTRYList
                                                 where coun.srvId == a.srv.srvId
                                                 select Convert.ToInt32(coun.cntryId)).FirstOrDefault(),
                                     Url = (from iptvUrl in srvIPTVList
                                            where iptvUrl.srvId == a.srv.srvId
                                            select iptvUrl.htlIp.ToString()).FirstOrDefault(),
                                     IPPort = (from iptv in srvIPTVList
                                               where iptv.srvId == a.srv.srvId
                                               select iptv.htlPort.ToString()).FirstOrDefault(),
                                     DRM = (from iptv in srvIPTVList
                                            where iptv.srvId == a.srv.srvId
                                            select iptv.htlIp.ToString()).Count() > 0
                                                    ? (from iptvUrl in srvIPTVList
                                                       where iptvUrl.htlPort == String.Empty
                                                       && iptvUrl.srvId == a.srv.srvId
                                                       select iptvUrl.htlIp.ToString()).Count() > 0 ? 0 : 1 : 1,
                                 }).ToList();

                byte[] reG1;
                byte[] recG2;
                string reversedStr;
                List<long> lstFavBank;
                // Swaps names and sets favourites exactly as GetCDTV does, for every IPTV service.
                foreach (var m in tizenIPTV)
                {
                    if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                    {
                        reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                        recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                        for (int i = 0; i < reG1.Length; i += 2)
                        {
                            recG2[i] = reG1[i + 1];
                            recG2[i + 1] = reG1[i];
                        }

                        reversedStr = Encoding.Unicode.GetString(recG2);
                        m.ChannelName = reversedStr.Trim('\0');
                    }
                    lstFavBank = (from banks in srvBankList
                                  where banks.srvId == m.SRVId
                                  select banks.bankId).ToList();

                    // Assigned without a cast; the bitmask is at most 7.
                    if (lstFavBank != null && lstFavBank.Count > 0)
                        m.Favourites = GetFavouriteValue(lstFavBank);
                }
                // The upcast list is assigned inside the try, so a failure anywhere above
                // propagates before anything is returned.
                channelMapList = tizenIPTV.ConvertAll<TizenChannelMapEntity>(

                                                 delegate (TizenATSCIPTV d) { return d; });
            }
            catch (Exception e)
            {
                e.ToString();
                // The bare throw rethrows the original exception with its stack trace, so callers
                // see the same failure they would see without this catch.
                throw;
            }
            return channelMapList;
        }

        /// <summary>
        /// Returns a new, empty list on every call, like GetSDTV.
        /// </summary>
        public override List<TizenChannelMapEntity> GetAirExternal()
        {
            var channelMapList = new List<TizenChannelMapEntity>();
            return channelMapList;
        }

        /// <summary>
        /// Returns the CableExternal services. No PTC, modulation or favourites are filled in.
        /// Source is the service's srcType rendered as a decimal string, which SaveCableExternal
        /// parses back with Convert.ToInt16.
        /// </summary>
        public override List<TizenChannelMapEntity> GetCableExternal()
        {
            var channelMapList = new List<TizenChannelMapEntity>();
            var atscExternalChannelColl = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                                           where a.channels.chType == (int)ChannelType.CableExternal
                                           select new TizenATSCExternal
                                           {
                                               // DisplayNumber holds the service's major number.
                                               // SaveCableExternal uses it both as the channel's
                                               // chNum and as the service's progNum when it creates
                                               // a new entry.
                                               ChannelId = a.channels.chId,
                                               SRVId = a.srv.srvId,
                                               ChannelName = a.srv.srvName,
                                               DisplayNumber = a.srv.major,
                                               MinorNumber = a.srv.minor,
                                               ProgramNumber = a.srv.progNum,
                                               Source = a.srv.srcType.ToString(),
                                               Hidden = Convert.ToByte(a.srv.hidden),
                                               Genre = 0,
                                               GenreList = new Genre()
                                               {
                                                   GenreCollection = (from coun in genreList
                                                                      where coun.srvId == a.srv.srvId
                                                                      select Convert.ToInt32(coun.htGnrId)).ToList()
                                               },
                                               Language = (from coun in srvCNTRYList
                                                           where coun.srvId == a.srv.srvId
                                                           select Convert.ToInt32(coun.cntryId)).FirstOrDefault(),
                                           }).ToList();

            byte[] reG1;
            byte[] recG2;
            string reversedStr;

            // This loop only swaps names. There is no bank lookup for external services, so their
            // Favourites are never set by this reader.
            foreach (var m in atscExternalChannelColl)
            {
                if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                {
                    reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                    recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                    for (int i = 0; i < reG1.Length; i += 2)
                    {
                        recG2[i] = reG1[i + 1];
                        recG2[i + 1] = reG1[i];
                    }

                    reversedStr = Encoding.Unicode.GetString(recG2);
                    m.ChannelName = reversedStr.Trim('\0');
                }
            }

            // Upcasts the external entities to TizenChannelMapEntity without copying them.
            channelMapList = atscExternalChannelColl.ConvertAll<TizenChannelMapEntity>(
                                                delegate (TizenATSCExternal d) { return d; }
                                                );
            return channelMapList;
        }

        #endregion

        #region Over-ridden Method for Saving Channels

        /// <summary>
        /// Brings the terrestrial analog rows into line with the given list in three phases: delete
        /// stored services absent from the list, insert entities with a zero ChannelId or SRVId,
        /// and update the others. Almost every step calls SaveChanges at once. Unless the caller
        /// supplies a surrounding transaction, a failure partway leaves the earlier steps
        /// committed.
        /// </summary>
        public override void SaveATV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Every element must be a TizenATSCAnalog, or the cast throws
                // InvalidCastException. The cast keeps the caller's objects, so the name swap
                // below rewrites ChannelName on the caller's entities in place.
                var atvCollection = channelMapEntityColl.ConvertAll<TizenATSCAnalog>(
                                              delegate (TizenChannelMapEntity b) { return (TizenATSCAnalog)b; });

                byte[] reG1;
                byte[] recG2;
                string reversedStr;

                foreach (var m in atvCollection)
                {
                    // Running the GetATV swap again restores the stored byte order. A null or
                    // blank name is saved exactly as given.
                    if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                    {
                        reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                        recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                        for (int i = 0; i < reG1.Length; i += 2)
                        {
                            recG2[i] = reG1[i + 1];
                            recG2[i + 1] = reG1[i];
                        }

                        reversedStr = Encoding.Unicode.GetString(recG2);
                        m.ChannelName = reversedStr.Trim('\0');
                    }
                }

                // The stored analog services come from the cached channel and service lists, not
                // from a fresh database query.
                var existingSRVColl = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                                       where a.channels.chType == (int)ChannelType.TerrestrialAnalog
                                       select a.srv).ToList();
                // A stored service is removed when no incoming entity carries its srvId. Example:
                // stored services 10, 11 and 12 with incoming SRVIds 10, 12 and 0 remove only 11.
                // The entity with SRVId 0 is inserted later.
                var srvIdRemList = existingSRVColl.Where(m => !atvCollection.Any(d => d.SRVId == m.srvId)).ToList();
                // Only this method does this step. SRV_SLT rows from the cached list whose srvId
                // no longer exists in the SRVs table are deleted. Each Any issues one database
                // query per SRV_SLT row.
                foreach (var record in srvSLTList)
                {
                    if (!hotelEntities.SRVs.Any(d => d.srvId == record.srvId))
                    {
                        hotelEntities.SRV_SLT.Remove(record);
                    }
                }

                // Commits the SRV_SLT cleanup on its own, even when no service is removed below.
                hotelEntities.SaveChanges();
                // The removal phase runs only when at least one stored service is missing from the
                // incoming list.
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {

                    // Rows keyed by srvId in ten dependent tables are removed first and committed
                    // before the SRV rows. This way no SRV row is deleted while a dependent row
                    // still names it. Each Where filters a cached list against srvIdRemList.
                    var removingSrvIdColl = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ISDB.RemoveRange(removingSrvIdColl);
                    var removingSrvIdCollection = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdCollection);
                    var removingSrvIdCollectionFav = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_FAV.RemoveRange(removingSrvIdCollectionFav);
                    var removingSrvIdCollectionDVBExt = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB_EXT.RemoveRange(removingSrvIdCollectionDVBExt);
                    var removingSrvIdCollectionDVB = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB.RemoveRange(removingSrvIdCollectionDVB);
                    var removingSrvIdCollectionCNTRY = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_CNTRY.RemoveRange(removingSrvIdCollectionCNTRY);
                    var removingSrvIdCollectionBank = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_BANK.RemoveRange(removingSrvIdCollectionBank);
                    var removingSrvIdCollectionSATC = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ATSC.RemoveRange(removingSrvIdCollectionSATC);
                    var removingSrvIdCollectionSANL = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ANL.RemoveRange(removingSrvIdCollectionSANL);
                    var removingSrvIdCollectionSLT = srvSLTList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_SLT.RemoveRange(removingSrvIdCollectionSLT);
                    hotelEntities.SaveChanges();

                    // The filter is lazy and runs when the foreach below enumerates it. It depends
                    // only on srvIdRemList, which RemoveRange does not change, so it still yields
                    // the channels of the removed services.
                    var removingChIdColl = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));
                    // Services are deleted only after their dependants have been committed, and
                    // before their channels are considered.
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    foreach (var record in removingChIdColl)
                    {
                        // A channel is deleted only when the database, after the service deletions
                        // just committed, holds no service on it. A channel shared with a kept
                        // service survives.
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }

                    hotelEntities.SaveChanges();
                }

                // Phase two: each incoming entity is either inserted or updated, in list order,
                // committing as it goes.
                foreach (var atscAnalog in atvCollection)
                {
                    // Either id being 0 marks the entity as new. A fresh CHNL and SRV are then
                    // created even if the other id is non-zero.
                    if (atscAnalog.ChannelId == 0 || atscAnalog.SRVId == 0)
                    {
                        // PTC.Value throws InvalidOperationException when PTC is null. The tuning
                        // fields get automatic values, dig is false for analog, and freq comes
                        // from the entity's Frequency.
                        CHNL newChannel = new CHNL()
                        {
                            chType = (int)ChannelType.TerrestrialAnalog,
                            chNum = Convert.ToInt64(atscAnalog.PTC.Value),
                            srvProfile = (int)SvcProfile.TvAudio,
                            freq = atscAnalog.Frequency,
                            band = (int)BandWidth.Band_All,
                            mod = (int)Modulation.Modulation_Auto,
                            sr = (int)SymbolRate.SR_Auto,
                            pol = (int)Polarization.Pol_Auto,
                            lna = false,
                            dig = false,
                            groupId = 0
                        };
                        hotelEntities.CHNLs.Add(newChannel);
                        // Saving here is what makes newChannel.chId usable. It is read straight
                        // after and becomes the service's chId.
                        hotelEntities.SaveChanges();

                        long ChannelID = newChannel.chId;
                        // Fields the entity does not carry get fixed values: 65535 for tsid,
                        // vidPid, pcr and plpId; -1 for resolution width, height and frame number;
                        // Invalid or NotDefined enum values; and minor and progNum 0 for analog.
                        SRV newsrv = new SRV();
                        newsrv.chId = ChannelID;
                        newsrv.major = atscAnalog.DisplayNumber;
                        newsrv.minor = 0;
                        newsrv.progNum = 0;
                        newsrv.srvName = atscAnalog.ChannelName;
                        newsrv.hidden = Convert.ToBoolean(atscAnalog.Hidden);
                        newsrv.srvType = (int)ServiceType.Invalid;
                        newsrv.tsid = 65535;
                        newsrv.vidEncType = (int)VideoType.Invalid;
                        newsrv.vidPid = 65535;
                        newsrv.pcr = 65535;
                        newsrv.lockMode = false;
                        newsrv.mem = true;
                        newsrv.memBySI = true;
                        newsrv.elim = false;
                        newsrv.hideGuide = false;
                        newsrv.srv3d = false;
                        newsrv.scrambled = false;
                        newsrv.scrmInPMT = false;
                        newsrv.numSel = true;
                        newsrv.plpId = 65535;
                        newsrv.cacheId = 0;
                        newsrv.resInfoType = (int)ResolutionInfoType.WidthHeightInfo;
                        newsrv.resInfoWidth = -1;
                        newsrv.resInfoHeight = -1;
                        newsrv.resInfoFrNum = -1;
                        newsrv.resInfoFrDenom = false;
                        newsrv.htlProgType = (int)HotelProgramType.Invalid;
                        newsrv.modifiedByUser = false;
                        newsrv.caSrvType = (int)ScrambSource.NotDefined;
                        newsrv.caDevType = (int)ScrambMethod.Invalid;
                        newsrv.ipg = false;
                        newsrv.srcType = (int)ServiceSource.Antenna;
                        newsrv.isAtscUHD = (int)ServiceIsAtscUHD.IS_ATSC_NON_UHD_SERVICE;
                        hotelEntities.SRVs.Add(newsrv);
                        // The service must be saved before its dependent rows are built, because
                        // their srvId is read back from newsrv below.
                        hotelEntities.SaveChanges();

                        long serviceID = newsrv.srvId;
                        // Language 255 means no country row is written. Any other value is stored
                        // as cntryId, including the 0 that GetATV gives a service without a
                        // country row.
                        if (atscAnalog.Language != 255)
                        {
                            SRV_CNTRY srvCountry = new SRV_CNTRY()
                            {
                                srvId = serviceID,
                                cntryId = atscAnalog.Language
                            };
                            hotelEntities.SRV_CNTRY.Add(srvCountry);
                            hotelEntities.SaveChanges();
                        }

                        // When GenreList is set, its GenreCollection must not be null, or Count()
                        // throws. One SRV_HOTEL_GENRE row is added and saved per genre id, so a
                        // repeated id is inserted once per occurrence.
                        if (atscAnalog.GenreList != null && atscAnalog.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in atscAnalog.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceID,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Hands the bitmask to InsertReocrdInBank, which replaces the service's
                        // bank rows.
                        if (atscAnalog.Favourites >= 0)
                        {
                            this.InsertReocrdInBank(serviceID, atscAnalog.Favourites);
                        }
                    }
                    else
                    {
                        // Stays 0 when the SRVId is absent from the cached srvList, or when the
                        // row is no longer in the database. The genre and bank steps below then
                        // run with service id 0.
                        long serviceIDValue = 0;
                        if (srvList.Any(d => d.srvId == atscAnalog.SRVId))
                        {
                            // SingleOrDefault throws if more than one SRV row has this srvId. For
                            // analog, only the display number, name and hidden flag are written
                            // back; a changed PTC is not.
                            SRV existingSrv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscAnalog.SRVId);
                            if (existingSrv != null)
                            {
                                existingSrv.major = atscAnalog.DisplayNumber;
                                existingSrv.srvName = atscAnalog.ChannelName;
                                existingSrv.hidden = Convert.ToBoolean(atscAnalog.Hidden);
                                // Marking the whole entry Modified makes SaveChanges write every
                                // column of the SRV row, not only the three set above.
                                hotelEntities.Entry(existingSrv).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = existingSrv.srvId;
                            }
                        }

                        // The country row is only updated, never created, so a Language given for
                        // a service that had no country row is not stored. Unlike on insert, a
                        // Language of 255 is written as it is.
                        if (srvCNTRYList.Any(d => d.srvId == atscAnalog.SRVId))
                        {
                            SRV_CNTRY existingSrvCNTRY = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscAnalog.SRVId);
                            if (existingSrvCNTRY != null)
                            {
                                existingSrvCNTRY.cntryId = atscAnalog.Language;
                                hotelEntities.Entry(existingSrvCNTRY).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Genres are replaced wholesale. All cached genre rows for the service are
                        // deleted and committed, and then every incoming genre id is inserted.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var removingSrvIdCollectionGenre = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdCollectionGenre); hotelEntities.SaveChanges();
                        }

                        if (atscAnalog.GenreList != null && atscAnalog.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in atscAnalog.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceIDValue,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Same bank replacement as for a new service, keyed by serviceIDValue.
                        if (atscAnalog.Favourites >= 0)
                        {
                            this.InsertReocrdInBank(serviceIDValue, atscAnalog.Favourites);
                        }
                    }
                }
            }
            catch
            {
                // Rethrows unchanged. Whatever SaveChanges calls succeeded before the failure stay
                // committed.
                throw;
            }
        }

        /// <summary>
        /// Same three phases as SaveATV for TerrestrialDigital channels, without the SRV_SLT orphan
        /// cleanup that SaveATV does first.
        /// </summary>
        public override void SaveDTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Elements must be TizenATSCDigital. As in SaveATV, the caller's objects are the
                // ones whose names get swapped back.
                var coll = channelMapEntityColl.ConvertAll<TizenATSCDigital>(
                                              delegate (TizenChannelMapEntity b) { return (TizenATSCDigital)b; });

                byte[] reG1;
                byte[] recG2;
                string reversedStr;

                foreach (var m in coll)
                {
                    if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                    {
                        reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                        recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                        for (int i = 0; i < reG1.Length; i += 2)
                        {
                            recG2[i] = reG1[i + 1];
                            recG2[i + 1] = reG1[i];
                        }
                        reversedStr = Encoding.Unicode.GetString(recG2);
                        m.ChannelName = reversedStr.Trim('\0');
                    }
                }
                var existingSRVColl = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                                       where a.channels.chType == (int)ChannelType.TerrestrialDigital
                                       select a.srv).ToList();
                // The same srvId comparison as SaveATV decides which stored digital services are
                // removed.
                var srvIdRemList = existingSRVColl.Where(m => !coll.Any(d => d.SRVId == m.srvId)).ToList();
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {

                    // The ten dependent tables are cleared by srvId and committed before the SRV
                    // rows, in the same order as SaveATV.
                    var removingSrvIdColl = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ISDB.RemoveRange(removingSrvIdColl);
                    var removingSrvIdCollection = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdCollection);
                    var removingSrvIdCollectionFav = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_FAV.RemoveRange(removingSrvIdCollectionFav);
                    var removingSrvIdCollectionDVBExt = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB_EXT.RemoveRange(removingSrvIdCollectionDVBExt);
                    var removingSrvIdCollectionDVB = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB.RemoveRange(removingSrvIdCollectionDVB);
                    var removingSrvIdCollectionCNTRY = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_CNTRY.RemoveRange(removingSrvIdCollectionCNTRY);
                    var removingSrvIdCollectionBank = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_BANK.RemoveRange(removingSrvIdCollectionBank);
                    var removingSrvIdCollectionSATC = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ATSC.RemoveRange(removingSrvIdCollectionSATC);
                    var removingSrvIdCollectionSANL = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ANL.RemoveRange(removingSrvIdCollectionSANL);
                    var removingSrvIdCollectionSLT = srvSLTList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_SLT.RemoveRange(removingSrvIdCollectionSLT);
                    hotelEntities.SaveChanges();

                    var removingChIdColl = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));
                    // Services go next. Their channels are then checked one by one against the
                    // remaining services in the database.
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    foreach (var record in removingChIdColl)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }

                    hotelEntities.SaveChanges();
                }

                foreach (var atscDigital in coll)
                {
                    // A zero ChannelId or SRVId creates a new channel and service; otherwise the
                    // stored service is updated.
                    if (atscDigital.ChannelId == 0 || atscDigital.SRVId == 0)
                    {
                        // Unlike analog, Modulation is copied from the entity and dig is true.
                        // PTC.Value must not be null.
                        CHNL newChannel = new CHNL()
                        {
                            chType = (int)ChannelType.TerrestrialDigital,
                            chNum = Convert.ToInt64(atscDigital.PTC.Value),
                            mod = atscDigital.Modulation,
                            srvProfile = (int)SvcProfile.TvAudio,
                            freq = atscDigital.Frequency,
                            band = (int)BandWidth.Band_All,
                            sr = (int)SymbolRate.SR_Auto,
                            pol = (int)Polarization.Pol_Auto,
                            lna = false,
                            dig = true,
                            groupId = 0
                        };
                        hotelEntities.CHNLs.Add(newChannel);
                        hotelEntities.SaveChanges();

                        long ChannelID = newChannel.chId;

                        // DisplayNumber1 and DisplayNumber2 become major and minor, and progNum
                        // comes from ProgramNumber. The remaining fields take the same fixed
                        // values as in SaveATV.
                        SRV newsrv = new SRV();
                        newsrv.chId = ChannelID;
                        newsrv.major = atscDigital.DisplayNumber1;
                        newsrv.minor = atscDigital.DisplayNumber2;
                        newsrv.srvName = atscDigital.ChannelName;
                        newsrv.progNum = atscDigital.ProgramNumber;
                        newsrv.hidden = Convert.ToBoolean(atscDigital.Hidden);
                        newsrv.srvType = (int)ServiceType.Invalid;
                        newsrv.tsid = 65535;
                        newsrv.vidEncType = (int)VideoType.Invalid;
                        newsrv.vidPid = 65535;
                        newsrv.pcr = 65535;
                        newsrv.lockMode = false;
                        newsrv.mem = true;
                        newsrv.memBySI = true;
                        newsrv.elim = false;
                        newsrv.hideGuide = false;
                        newsrv.srv3d = false;
                        newsrv.scrambled = false;
                        newsrv.scrmInPMT = false;
                        newsrv.numSel = true;
                        newsrv.plpId = 65535;
                        newsrv.cacheId = 0;
                        newsrv.resInfoType = (int)ResolutionInfoType.WidthHeightInfo;
                        newsrv.resInfoWidth = -1;
                        newsrv.resInfoHeight = -1;
                        newsrv.resInfoFrNum = -1;
                        newsrv.resInfoFrDenom = false;
                        newsrv.htlProgType = (int)HotelProgramType.Invalid;
                        newsrv.modifiedByUser = false;
                        newsrv.caSrvType = (int)ScrambSource.NotDefined;
                        newsrv.caDevType = (int)ScrambMethod.Invalid;
                        newsrv.ipg = false;
                        newsrv.srcType = (int)ServiceSource.Antenna;
                        newsrv.isAtscUHD = (int)ServiceIsAtscUHD.IS_ATSC_NON_UHD_SERVICE;
                        hotelEntities.SRVs.Add(newsrv);
                        hotelEntities.SaveChanges();

                        long serviceID = newsrv.srvId;
                        // A country row is created only for a Language other than 255.
                        if (atscDigital.Language != 255)
                        {
                            SRV_CNTRY srvCountry = new SRV_CNTRY()
                            {
                                srvId = serviceID,
                                cntryId = atscDigital.Language
                            };
                            hotelEntities.SRV_CNTRY.Add(srvCountry);
                            hotelEntities.SaveChanges();
                        }

                        // Genre rows are inserted one at a time, each with its own SaveChanges.
                        if (atscDigital.GenreList != null && atscDigital.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in atscDigital.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceID,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (atscDigital.Favourites >= 0)
                        {
                            // The byte cast keeps only the low 8 bits of Favourites. Values
                            // produced by GetFavouriteValue are at most 7, so they pass through
                            // intact.
                            this.InsertReocrdInBank(serviceID, (byte)atscDigital.Favourites);
                        }

                    }
                    else
                    {
                        long serviceIDValue = 0;
                        if (srvList.Any(d => d.srvId == atscDigital.SRVId))
                        {
                            // The update writes major, minor, name, progNum and hidden. The
                            // channel's PTC and modulation are not changed for an existing entry.
                            SRV existingSrv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscDigital.SRVId);
                            if (existingSrv != null)
                            {
                                existingSrv.major = atscDigital.DisplayNumber1;
                                existingSrv.minor = atscDigital.DisplayNumber2;
                                existingSrv.srvName = atscDigital.ChannelName;
                                existingSrv.progNum = atscDigital.ProgramNumber;
                                existingSrv.hidden = Convert.ToBoolean(atscDigital.Hidden);
                                hotelEntities.Entry(existingSrv).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = existingSrv.srvId;
                            }
                        }

                        // Updates only an existing country row; no row is added here.
                        if (srvCNTRYList.Any(d => d.srvId == atscDigital.SRVId))
                        {
                            SRV_CNTRY existingSrvCNTRY = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscDigital.SRVId);

                            if (existingSrvCNTRY != null)
                            {
                                existingSrvCNTRY.cntryId = atscDigital.Language;
                                hotelEntities.Entry(existingSrvCNTRY).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Removes the cached genre rows for serviceIDValue before re-adding the
                        // incoming ones, as in SaveATV.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var removingSrvIdCollectionGenre = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdCollectionGenre);
                            hotelEntities.SaveChanges();
                        }

                        if (atscDigital.GenreList != null && atscDigital.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in atscDigital.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceIDValue,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (atscDigital.Favourites >= 0)
                        {
                            // Replaces the bank rows, casting Favourites to byte as on insert.
                            this.InsertReocrdInBank(serviceIDValue, (byte)atscDigital.Favourites);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SaveATV's logic for CableAnalogAir channels, without the initial SRV_SLT orphan cleanup.
        /// </summary>
        public override void SaveCATV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Elements must be TizenATSCAnalog, as returned by GetCATV.
                var atvCollection = channelMapEntityColl.ConvertAll<TizenATSCAnalog>(
                                              delegate (TizenChannelMapEntity b) { return (TizenATSCAnalog)b; });

                byte[] reG1;
                byte[] recG2;
                string reversedStr;

                foreach (var m in atvCollection)
                {
                    if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                    {
                        reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                        recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                        for (int i = 0; i < reG1.Length; i += 2)
                        {
                            recG2[i] = reG1[i + 1];
                            recG2[i + 1] = reG1[i];
                        }
                        reversedStr = Encoding.Unicode.GetString(recG2);
                        m.ChannelName = reversedStr.Trim('\0');
                    }
                }

                var existingSRVColl = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                                       where a.channels.chType == (int)ChannelType.CableAnalogAir
                                       select a.srv).ToList();
                // Stored cable analog services whose srvId is absent from the list are the ones
                // removed.
                var srvIdRemList = existingSRVColl.Where(m => !atvCollection.Any(d => d.SRVId == m.srvId)).ToList();
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {

                    // The same ten dependent tables are cleared and committed before services and
                    // then channels.
                    var removingSrvIdColl = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ISDB.RemoveRange(removingSrvIdColl);
                    var removingSrvIdCollection = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdCollection);
                    var removingSrvIdCollectionFav = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_FAV.RemoveRange(removingSrvIdCollectionFav);
                    var removingSrvIdCollectionDVBExt = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB_EXT.RemoveRange(removingSrvIdCollectionDVBExt);
                    var removingSrvIdCollectionDVB = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB.RemoveRange(removingSrvIdCollectionDVB);
                    var removingSrvIdCollectionCNTRY = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_CNTRY.RemoveRange(removingSrvIdCollectionCNTRY);
                    var removingSrvIdCollectionBank = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_BANK.RemoveRange(removingSrvIdCollectionBank);
                    var removingSrvIdCollectionSATC = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ATSC.RemoveRange(removingSrvIdCollectionSATC);
                    var removingSrvIdCollectionSANL = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ANL.RemoveRange(removingSrvIdCollectionSANL);
                    var removingSrvIdCollectionSLT = srvSLTList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_SLT.RemoveRange(removingSrvIdCollectionSLT);
                    hotelEntities.SaveChanges();

                    var removingChIdColl = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    foreach (var record in removingChIdColl)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }

                    hotelEntities.SaveChanges();
                }

                foreach (var atscAnalog in atvCollection)
                {
                    // New cable analog entries get a fresh channel of type CableAnalogAir; the
                    // others are updated.
                    if (atscAnalog.ChannelId == 0 || atscAnalog.SRVId == 0)
                    {
                        CHNL newChannel = new CHNL()
                        {
                            chType = (int)ChannelType.CableAnalogAir,
                            chNum = Convert.ToInt64(atscAnalog.PTC.Value),
                            srvProfile = (int)SvcProfile.TvAudio,
                            freq = atscAnalog.Frequency,
                            band = (int)BandWidth.Band_All,
                            mod = (int)Modulation.Modulation_Auto,
                            sr = (int)SymbolRate.SR_Auto,
                            pol = (int)Polarization.Pol_Auto,
                            lna = false,
                            dig = false,
                            groupId = 0
                        };
                        hotelEntities.CHNLs.Add(newChannel);
                        hotelEntities.SaveChanges();

                        long ChannelID = newChannel.chId;

                        // Defaults match SaveATV: minor and progNum are 0, and srcType is Antenna.
                        SRV newsrv = new SRV();
                        newsrv.chId = ChannelID;
                        newsrv.major = atscAnalog.DisplayNumber;
                        newsrv.minor = 0;
                        newsrv.srvName = atscAnalog.ChannelName;
                        newsrv.hidden = Convert.ToBoolean(atscAnalog.Hidden);
                        newsrv.progNum = 0;
                        newsrv.srvType = (int)ServiceType.Invalid;
                        newsrv.tsid = 65535;
                        newsrv.vidEncType = (int)VideoType.Invalid;
                        newsrv.vidPid = 65535;
                        newsrv.pcr = 65535;
                        newsrv.lockMode = false;
                        newsrv.mem = true;
                        newsrv.memBySI = true;
                        newsrv.elim = false;
                        newsrv.hideGuide = false;
                        newsrv.srv3d = false;
                        newsrv.scrambled = false;
                        newsrv.scrmInPMT = false;
                        newsrv.numSel = true;
                        newsrv.plpId = 65535;
                        newsrv.cacheId = 0;
                        newsrv.resInfoType = (int)ResolutionInfoType.WidthHeightInfo;
                        newsrv.resInfoWidth = -1;
                        newsrv.resInfoHeight = -1;
                        newsrv.resInfoFrNum = -1;
                        newsrv.resInfoFrDenom = false;
                        newsrv.htlProgType = (int)HotelProgramType.Invalid;
                        newsrv.modifiedByUser = false;
                        newsrv.caSrvType = (int)ScrambSource.NotDefined;
                        newsrv.caDevType = (int)ScrambMethod.Invalid;
                        newsrv.ipg = false;
                        newsrv.srcType = (int)ServiceSource.Antenna;
                        newsrv.isAtscUHD = (int)ServiceIsAtscUHD.IS_ATSC_NON_UHD_SERVICE;
                        hotelEntities.SRVs.Add(newsrv);
                        hotelEntities.SaveChanges();

                        long serviceID = newsrv.srvId;
                        // A country row is written only for a Language other than 255.
                        if (atscAnalog.Language != 255)
                        {
                            SRV_CNTRY srvCountry = new SRV_CNTRY()
                            {
                                srvId = serviceID,
                                cntryId = atscAnalog.Language
                            };
                            hotelEntities.SRV_CNTRY.Add(srvCountry);
                            hotelEntities.SaveChanges();
                        }

                        if (atscAnalog.GenreList != null && atscAnalog.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in atscAnalog.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceID,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (atscAnalog.Favourites >= 0)
                        {
                            this.InsertReocrdInBank(serviceID, atscAnalog.Favourites);
                        }
                    }
                    else
                    {
                        long serviceIDValue = 0;
                        if (srvList.Any(d => d.srvId == atscAnalog.SRVId))
                        {
                            // Only major, name and hidden are updated on an existing cable analog
                            // service.
                            SRV existingSrv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscAnalog.SRVId);
                            if (existingSrv != null)
                            {
                                existingSrv.major = atscAnalog.DisplayNumber;
                                existingSrv.srvName = atscAnalog.ChannelName;
                                existingSrv.hidden = Convert.ToBoolean(atscAnalog.Hidden);
                                hotelEntities.Entry(existingSrv).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = existingSrv.srvId;
                            }
                        }

                        if (srvCNTRYList.Any(d => d.srvId == atscAnalog.SRVId))
                        {
                            SRV_CNTRY existingSrvCNTRY = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscAnalog.SRVId);

                            if (existingSrvCNTRY != null)
                            {
                                existingSrvCNTRY.cntryId = atscAnalog.Language;
                                hotelEntities.Entry(existingSrvCNTRY).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // The service's genres are fully replaced by the incoming ones.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var removingSrvIdCollectionGenre = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdCollectionGenre);
                            hotelEntities.SaveChanges();
                        }

                        if (atscAnalog.GenreList != null && atscAnalog.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in atscAnalog.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceIDValue,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Bank rows are rewritten from the bitmask.
                        if (atscAnalog.Favourites >= 0)
                        {
                            this.InsertReocrdInBank(serviceIDValue, atscAnalog.Favourites);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SaveDTV's logic for CableDigitalAir, with three differences. Change tracking and
        /// validation are switched off on the context. The removal phase also deletes SGNLs rows
        /// and hotel IPTV rows. IPGChannelId is set on each entity to the channel it ends up on.
        /// </summary>
        public override void SaveCDTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Elements must be TizenATSCDigital; their names are swapped in place.
                var coll = channelMapEntityColl.ConvertAll<TizenATSCDigital>(
                                              delegate (TizenChannelMapEntity b) { return (TizenATSCDigital)b; });

                byte[] reG1;
                byte[] recG2;
                string reversedStr;

                foreach (var m in coll)
                {
                    if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                    {
                        reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                        recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                        for (int i = 0; i < reG1.Length; i += 2)
                        {
                            recG2[i] = reG1[i + 1];
                            recG2[i + 1] = reG1[i];
                        }
                        reversedStr = Encoding.Unicode.GetString(recG2);
                        m.ChannelName = reversedStr.Trim('\0');
                    }
                }

                // With automatic change detection off, edits to tracked entities are saved only if
                // their state is set explicitly, which the update branch does with
                // EntityState.Modified. Add and Remove still register their own changes. Nothing
                // in this method turns the setting back on, so it stays in force on hotelEntities
                // afterwards.
                hotelEntities.Configuration.AutoDetectChangesEnabled = false;

                // Entity validation before saving is skipped, so bad property values surface only
                // if the database itself rejects the row. Like the setting above, it is not
                // restored here.
                hotelEntities.Configuration.ValidateOnSaveEnabled = false;

                var existingSRVColl = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                                       where a.channels.chType == (int)ChannelType.CableDigitalAir
                                       select a.srv).ToList();
                // The same srvId comparison as in the other Save methods selects the services to
                // remove.
                var srvIdRemList = existingSRVColl.Where(m => !coll.Any(d => d.SRVId == m.srvId)).ToList();
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    var removingSrvIdColl = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ISDB.RemoveRange(removingSrvIdColl);
                    var removingSrvIdCollection = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdCollection);
                    var removingSrvIdCollectionFav = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_FAV.RemoveRange(removingSrvIdCollectionFav);
                    var removingSrvIdCollectionDVBExt = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB_EXT.RemoveRange(removingSrvIdCollectionDVBExt);
                    var removingSrvIdCollectionDVB = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB.RemoveRange(removingSrvIdCollectionDVB);
                    var removingSrvIdCollectionCNTRY = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_CNTRY.RemoveRange(removingSrvIdCollectionCNTRY);
                    var removingSrvIdCollectionBank = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_BANK.RemoveRange(removingSrvIdCollectionBank);
                    var removingSrvIdCollectionATSCH = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ATSC.RemoveRange(removingSrvIdCollectionATSCH);
                    var removingSrvIdCollectionSANL = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ANL.RemoveRange(removingSrvIdCollectionSANL);
                    // SGNLs rows are matched by the chId of removed services rather than by srvId.
                    // A channel's signal rows are therefore deleted even when another, kept
                    // service shares that channel.
                    var removingSrvIdCollectionSGNL = sgnlsList.Where(m => srvIdRemList.Any(d => d.chId == m.chId)); hotelEntities.SGNLs.RemoveRange(removingSrvIdCollectionSGNL);
                    // Hotel IPTV rows linked to removed services are also cleared, which SaveDTV
                    // does not do.
                    var removingSrvIdCollectionIPTV = srvIPTVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_HOTEL_IPTV.RemoveRange(removingSrvIdCollectionIPTV);
                    var removingSrvIdCollectionSltCollection = srvSLTList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_SLT.RemoveRange(removingSrvIdCollectionSltCollection);
                    // Twelve dependent tables are committed before the SRV rows are removed.
                    hotelEntities.SaveChanges();

                    var removingChIdColl = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    // As elsewhere, a channel is deleted only when no service in the database
                    // still uses its chId.
                    foreach (var record in removingChIdColl)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }

                    hotelEntities.SaveChanges();
                }

                foreach (var atscDigital in coll)
                {
                    if (atscDigital.ChannelId == 0 || atscDigital.SRVId == 0)
                    {
                        // The new channel gets type CableDigitalAir, the entity's modulation and
                        // frequency, and dig set to true.
                        CHNL newChannel = new CHNL()
                        {
                            chType = (int)ChannelType.CableDigitalAir,
                            chNum = Convert.ToInt64(atscDigital.PTC.Value),
                            mod = atscDigital.Modulation,
                            srvProfile = (int)SvcProfile.TvAudio,
                            band = (int)BandWidth.Band_All,
                            freq = atscDigital.Frequency,
                            sr = (int)SymbolRate.SR_Auto,
                            pol = (int)Polarization.Pol_Auto,
                            lna = false,
                            dig = true,
                            groupId = 0
                        };
                        hotelEntities.CHNLs.Add(newChannel);
                        hotelEntities.SaveChanges();

                        long ChannelID = newChannel.chId;
                        // The new channel id is written onto the caller's entity object, since the
                        // collection holds the caller's references.
                        atscDigital.IPGChannelId = newChannel.chId;

                        SRV newsrv = new SRV();
                        newsrv.chId = ChannelID;
                        newsrv.major = atscDigital.DisplayNumber1;
                        newsrv.minor = atscDigital.DisplayNumber2;
                        newsrv.srvName = atscDigital.ChannelName;
                        newsrv.progNum = atscDigital.ProgramNumber;
                        newsrv.hidden = Convert.ToBoolean(atscDigital.Hidden);
                        newsrv.srvType = (int)ServiceType.Invalid;
                        newsrv.tsid = 65535;
                        newsrv.vidEncType = (int)VideoType.Invalid;
                        newsrv.vidPid = 65535;
                        newsrv.pcr = 65535;
                        newsrv.lockMode = false;
                        newsrv.mem = true;
                        newsrv.memBySI = true;
                        newsrv.elim = false;
                        newsrv.hideGuide = false;
                        newsrv.srv3d = false;
                        newsrv.scrambled = false;
                        newsrv.scrmInPMT = false;
                        newsrv.numSel = true;
                        newsrv.plpId = 65535;
                        newsrv.cacheId = 0;
                        newsrv.resInfoType = (int)ResolutionInfoType.WidthHeightInfo;
                        newsrv.resInfoWidth = -1;
                        newsrv.resInfoHeight = -1;
                        newsrv.resInfoFrNum = -1;
                        newsrv.resInfoFrDenom = false;
                        newsrv.htlProgType = (int)HotelProgramType.Invalid;
                        newsrv.modifiedByUser = false;
                        newsrv.caSrvType = (int)ScrambSource.NotDefined;
                        newsrv.caDevType = (int)ScrambMethod.Invalid;
                        newsrv.ipg = false;
                        newsrv.srcType = (int)ServiceSource.Antenna;
                        newsrv.isAtscUHD = (int)ServiceIsAtscUHD.IS_ATSC_NON_UHD_SERVICE;
                        hotelEntities.SRVs.Add(newsrv);
                        hotelEntities.SaveChanges();

                        long serviceID = newsrv.srvId;
                        if (atscDigital.Language != 255)
                        {
                            SRV_CNTRY srvCountry = new SRV_CNTRY()
                            {
                                srvId = serviceID,
                                cntryId = atscDigital.Language
                            };
                            hotelEntities.SRV_CNTRY.Add(srvCountry);
                            hotelEntities.SaveChanges();
                        }

                        if (atscDigital.GenreList != null && atscDigital.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in atscDigital.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceID,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (atscDigital.Favourites >= 0)
                        {
                            this.InsertReocrdInBank(serviceID, (byte)atscDigital.Favourites);
                        }
                    }
                    else
                    {
                        long serviceIDValue = 0;
                        if (srvList.Any(d => d.srvId == atscDigital.SRVId))
                        {
                            // For an existing entry, IPGChannelId is set to its own ChannelId, but
                            // only when the SRVId is in the cached srvList; otherwise it is left
                            // as the caller gave it.
                            atscDigital.IPGChannelId = atscDigital.ChannelId;
                            SRV existingSrv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscDigital.SRVId);
                            if (existingSrv != null)
                            {
                                existingSrv.major = atscDigital.DisplayNumber1;
                                existingSrv.minor = atscDigital.DisplayNumber2;
                                existingSrv.srvName = atscDigital.ChannelName;
                                existingSrv.progNum = atscDigital.ProgramNumber;
                                existingSrv.hidden = Convert.ToBoolean(atscDigital.Hidden);
                                hotelEntities.Entry(existingSrv).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = existingSrv.srvId;
                            }
                        }

                        if (srvCNTRYList.Any(d => d.srvId == atscDigital.SRVId))
                        {
                            // Updates the existing country row only; none is created for a service
                            // that lacks one.
                            SRV_CNTRY existingSrvCNTRY = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscDigital.SRVId);

                            if (existingSrvCNTRY != null)
                            {
                                existingSrvCNTRY.cntryId = atscDigital.Language;
                                hotelEntities.Entry(existingSrvCNTRY).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Deletes the service's cached genre rows before inserting the incoming
                        // ones.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var removingSrvIdColl = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdColl);
                            hotelEntities.SaveChanges();
                        }
                        if (atscDigital.GenreList != null && atscDigital.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in atscDigital.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceIDValue,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (atscDigital.Favourites >= 0)
                        {
                            // Bank rows are replaced from the byte-cast bitmask.
                            this.InsertReocrdInBank(serviceIDValue, (byte)atscDigital.Favourites);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
                // Rethrows the same exception. The context settings changed above are not restored
                // on this path either.
                throw;
            }
        }

        /// <summary>
        /// Does nothing; no rows are read or written for this channel type.
        /// </summary>
        public override void SaveSDTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
        }

        /// <summary>
        /// Reconciles ATSCIPTV channels and also maintains each service's hotel IPTV address row.
        /// Inserts create one, updates rewrite an existing one, and removals delete it along with
        /// the other dependants. Unlike the broadcast types, an update can also change the stored
        /// channel's chNum.
        /// </summary>
        public override void SaveIPTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Elements must be TizenATSCIPTV, as built by GetIPTV, whose DRM, Url and IPPort
                // feed the address row.
                var coll = channelMapEntityColl.ConvertAll<TizenATSCIPTV>(
                                              delegate (TizenChannelMapEntity b) { return (TizenATSCIPTV)b; });

                byte[] reG1;
                byte[] recG2;
                string reversedStr;
                foreach (var m in coll)
                {
                    if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                    {
                        reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                        recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                        for (int i = 0; i < reG1.Length; i += 2)
                        {
                            recG2[i] = reG1[i + 1];
                            recG2[i + 1] = reG1[i];
                        }

                        reversedStr = Encoding.Unicode.GetString(recG2);
                        m.ChannelName = reversedStr.Trim('\0');
                    }
                }
                var existingSRVColl = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                                       where a.channels.chType == (int)ChannelType.ATSCIPTV
                                       select a.srv).ToList();
                // IPTV services missing from the list by srvId are removed.
                var srvIdRemList = existingSRVColl.Where(m => !coll.Any(d => d.SRVId == m.srvId)).ToList();
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    // Eleven dependent tables, including the hotel IPTV rows, are cleared by srvId
                    // and committed before the services.
                    var removingSrvIdCollISDB = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ISDB.RemoveRange(removingSrvIdCollISDB);
                    var removingSrvIdCollectionGen = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdCollectionGen);
                    var removingSrvIdCollectionCID = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_FAV.RemoveRange(removingSrvIdCollectionCID);
                    var removingSrvIdCollectionDEXT = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB_EXT.RemoveRange(removingSrvIdCollectionDEXT);
                    var removingSrvIdCollectionSDV = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB.RemoveRange(removingSrvIdCollectionSDV);
                    var removingSrvIdCollectionSCNTRY = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_CNTRY.RemoveRange(removingSrvIdCollectionSCNTRY);
                    var removingSrvIdCollectionSCNBK = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_BANK.RemoveRange(removingSrvIdCollectionSCNBK);
                    var removingSrvIdCollectionSCATC = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ATSC.RemoveRange(removingSrvIdCollectionSCATC);
                    var removingSrvIdCollectionSANL = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ANL.RemoveRange(removingSrvIdCollectionSANL);
                    var removingSrvIdCollectionSIPTV = srvIPTVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_HOTEL_IPTV.RemoveRange(removingSrvIdCollectionSIPTV);
                    var removingSrvIdCollectionSLTs = srvSLTList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_SLT.RemoveRange(removingSrvIdCollectionSLTs);
                    hotelEntities.SaveChanges();

                    var removingChIdColl = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    // Channels of removed IPTV services go only if no service in the database
                    // remains on them.
                    foreach (var record in removingChIdColl)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }

                    hotelEntities.SaveChanges();
                }

                foreach (var iptvChannels in coll)
                {
                    if (iptvChannels.ChannelId == 0 || iptvChannels.SRVId == 0)
                    {
                        // No frequency is set for an IPTV channel. PTC.Value must not be null.
                        CHNL newChannel = new CHNL()
                        {
                            chType = (int)ChannelType.ATSCIPTV,
                            chNum = Convert.ToInt64(iptvChannels.PTC.Value),
                            mod = iptvChannels.Modulation,
                            srvProfile = (int)SvcProfile.TvAudio,
                            band = (int)BandWidth.Band_All,
                            sr = (int)SymbolRate.SR_Auto,
                            pol = (int)Polarization.Pol_Auto,
                            lna = false,
                            dig = true,
                            groupId = 0
                        };
                        hotelEntities.CHNLs.Add(newChannel);
                        hotelEntities.SaveChanges();

                        long ChannelID = newChannel.chId;

                        SRV newsrv = new SRV();
                        newsrv.chId = ChannelID;
                        newsrv.major = iptvChannels.DisplayNumber1;
                        newsrv.minor = iptvChannels.DisplayNumber2;
                        newsrv.srvName = iptvChannels.ChannelName;
                        newsrv.progNum = iptvChannels.ProgramNumber;
                        // Unlike the broadcast types, srvType comes from the entity's ServiceType,
                        // and ipg comes from ProgramGuide, with any non-zero value meaning true.
                        newsrv.srvType = iptvChannels.ServiceType;
                        newsrv.hidden = Convert.ToBoolean(iptvChannels.Hidden);
                        newsrv.ipg = Convert.ToBoolean(iptvChannels.ProgramGuide);
                        newsrv.tsid = 65535;
                        newsrv.vidEncType = (int)VideoType.Invalid;
                        newsrv.vidPid = 65535;
                        newsrv.pcr = 65535;
                        newsrv.lockMode = false;
                        newsrv.mem = true;
                        newsrv.memBySI = true;
                        newsrv.elim = false;
                        newsrv.hideGuide = false;
                        newsrv.srv3d = false;
                        newsrv.scrambled = false;
                        newsrv.scrmInPMT = false;
                        newsrv.numSel = true;
                        newsrv.plpId = 65535;
                        newsrv.cacheId = 0;
                        newsrv.resInfoType = (int)ResolutionInfoType.WidthHeightInfo;
                        newsrv.resInfoWidth = -1;
                        newsrv.resInfoHeight = -1;
                        newsrv.resInfoFrNum = -1;
                        newsrv.resInfoFrDenom = false;
                        newsrv.htlProgType = (int)HotelProgramType.Invalid;
                        newsrv.modifiedByUser = false;
                        newsrv.caSrvType = (int)ScrambSource.NotDefined;
                        newsrv.caDevType = (int)ScrambMethod.Invalid;
                        newsrv.srcType = (int)ServiceSource.Antenna;
                        newsrv.isAtscUHD = (int)ServiceIsAtscUHD.IS_ATSC_NON_UHD_SERVICE;
                        hotelEntities.SRVs.Add(newsrv);
                        hotelEntities.SaveChanges();

                        long serviceID = newsrv.srvId;
                        if (iptvChannels.Language != 255)
                        {
                            SRV_CNTRY srvCountry = new SRV_CNTRY()
                            {
                                srvId = serviceID,
                                cntryId = iptvChannels.Language
                            };
                            hotelEntities.SRV_CNTRY.Add(srvCountry);
                            hotelEntities.SaveChanges();
                        }

                        if (iptvChannels.GenreList != null && iptvChannels.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in iptvChannels.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceID,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // The DRM flag is stored through the port. With DRM 1, IPPort is kept as
                        // text. Any other value stores an empty port, which GetIPTV reads back as
                        // DRM 0. Example: DRM 1 with IPPort "5000" stores "5000", and DRM 0 stores
                        // "". The first empty instance is always replaced by one of the two
                        // branches.
                        SRV_HOTEL_IPTV iptvDetails = new SRV_HOTEL_IPTV();
                        if (iptvChannels.DRM == 1)
                            iptvDetails = new SRV_HOTEL_IPTV() { srvId = serviceID, htlIp = iptvChannels.Url, htlPort = iptvChannels.IPPort.ToString() };
                        else
                            iptvDetails = new SRV_HOTEL_IPTV() { srvId = serviceID, htlIp = iptvChannels.Url, htlPort = String.Empty };

                        hotelEntities.SRV_HOTEL_IPTV.Add(iptvDetails);
                        hotelEntities.SaveChanges();

                        // Bank rows for the new IPTV service come from its favourites bitmask.
                        if (iptvChannels.Favourites >= 0)
                        {
                            this.InsertReocrdInBank(serviceID, (byte)iptvChannels.Favourites);
                        }
                    }
                    else
                    {
                        long serviceIDValue = 0;
                        // When the channel is in the cached list and its stored chNum differs from
                        // PTC, the new value is written. An unchanged PTC causes no write.
                        if (channelList.Any(d => d.chId == iptvChannels.ChannelId))
                        {
                            CHNL existingCHNL = hotelEntities.CHNLs.SingleOrDefault(d => d.chId == iptvChannels.ChannelId);
                            if (existingCHNL != null)
                            {
                                if (existingCHNL.chNum != iptvChannels.PTC.Value)
                                {
                                    existingCHNL.chNum = iptvChannels.PTC.Value;
                                    hotelEntities.Entry(existingCHNL).State = System.Data.Entity.EntityState.Modified;
                                    hotelEntities.SaveChanges();
                                }
                            }
                        }

                        if (srvList.Any(d => d.srvId == iptvChannels.SRVId))
                        {
                            // The update writes the display numbers, name, program number, service
                            // type, hidden flag and program guide flag.
                            SRV existingSrv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == iptvChannels.SRVId);
                            if (existingSrv != null)
                            {
                                existingSrv.major = iptvChannels.DisplayNumber1;
                                existingSrv.minor = iptvChannels.DisplayNumber2;
                                existingSrv.srvName = iptvChannels.ChannelName;
                                existingSrv.progNum = iptvChannels.ProgramNumber;
                                existingSrv.srvType = iptvChannels.ServiceType;
                                existingSrv.hidden = Convert.ToBoolean(iptvChannels.Hidden);
                                existingSrv.ipg = Convert.ToBoolean(iptvChannels.ProgramGuide);
                                hotelEntities.Entry(existingSrv).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = existingSrv.srvId;
                            }
                        }

                        if (srvCNTRYList.Any(d => d.srvId == iptvChannels.SRVId))
                        {
                            SRV_CNTRY existingSrvCNTRY = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == iptvChannels.SRVId);
                            if (existingSrvCNTRY != null)
                            {
                                existingSrvCNTRY.cntryId = iptvChannels.Language;
                                hotelEntities.Entry(existingSrvCNTRY).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // The address row is rewritten only when one exists. A service without an
                        // IPTV row gets none on update, and the same empty-port rule encodes DRM.
                        if (srvIPTVList.Any(d => d.srvId == iptvChannels.SRVId))
                        {
                            SRV_HOTEL_IPTV existingSrvIPTV = hotelEntities.SRV_HOTEL_IPTV.SingleOrDefault(d => d.srvId == iptvChannels.SRVId);
                            if (existingSrvIPTV != null)
                            {
                                existingSrvIPTV.htlIp = iptvChannels.Url;
                                if (iptvChannels.DRM == 1)
                                    existingSrvIPTV.htlPort = iptvChannels.IPPort.ToString();
                                else
                                    existingSrvIPTV.htlPort = string.Empty;

                                hotelEntities.Entry(existingSrvIPTV).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Genres are replaced: cached rows for the service are deleted, then the
                        // incoming ids are added.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var removingSrvIdColl = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdColl);
                            hotelEntities.SaveChanges();
                        }
                        if (iptvChannels.GenreList != null && iptvChannels.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in iptvChannels.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceIDValue,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (iptvChannels.Favourites >= 0)
                        {
                            // Bank rows are rewritten from the byte-cast bitmask.
                            this.InsertReocrdInBank(serviceIDValue, (byte)iptvChannels.Favourites);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Does nothing; there is no air external channel handling here.
        /// </summary>
        public override void SaveAirExternal(List<TizenChannelMapEntity> channelMapEntityColl)
        {
        }

        /// <summary>
        /// Reconciles CableExternal channels. The removal phase commits dependent rows and services
        /// in a single SaveChanges, and it does not touch SRV_SLT, SGNLs or hotel IPTV rows.
        /// </summary>
        public override void SaveCableExternal(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Elements must be TizenATSCExternal, as returned by GetCableExternal.
                var atvCollection = channelMapEntityColl.ConvertAll<TizenATSCExternal>(
                                              delegate (TizenChannelMapEntity b) { return (TizenATSCExternal)b; });

                byte[] reG1;
                byte[] recG2;
                string reversedStr;
                foreach (var m in atvCollection)
                {
                    if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                    {
                        reG1 = Encoding.Unicode.GetBytes(m.ChannelName);
                        recG2 = Encoding.Unicode.GetBytes(m.ChannelName);

                        for (int i = 0; i < reG1.Length; i += 2)
                        {
                            recG2[i] = reG1[i + 1];
                            recG2[i + 1] = reG1[i];
                        }

                        reversedStr = Encoding.Unicode.GetString(recG2);
                        m.ChannelName = reversedStr.Trim('\0');
                    }
                }
                var existingSRVColl = (from a in (channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }))
                                       where a.channels.chType == (int)ChannelType.CableExternal
                                       select a.srv).ToList();
                // External services whose srvId is absent from the list are removed.
                var srvIdRemList = existingSRVColl.Where(m => !atvCollection.Any(d => d.SRVId == m.srvId)).ToList();
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    // Nine dependent tables are cleared here. Their deletions are held by the
                    // context and committed together with the service deletions that follow.
                    var removingSrvIdCollISDB = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ISDB.RemoveRange(removingSrvIdCollISDB);
                    var removingSrvIdCollecitonG = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdCollecitonG);
                    var removingSrvIdCollectionF = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_FAV.RemoveRange(removingSrvIdCollectionF);
                    var removingSrvIdCollectionDE = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB_EXT.RemoveRange(removingSrvIdCollectionDE);
                    var removingSrvIdCollectionDV = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_DVB.RemoveRange(removingSrvIdCollectionDV);
                    var removingSrvIdCollectionCN = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_CNTRY.RemoveRange(removingSrvIdCollectionCN);
                    var removingSrvIdCollectionB = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_BANK.RemoveRange(removingSrvIdCollectionB);
                    var removingSrvIdCollectionATS = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ATSC.RemoveRange(removingSrvIdCollectionATS);
                    var removingSrvIdCollectionA = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId)); hotelEntities.SRV_ANL.RemoveRange(removingSrvIdCollectionA);

                    var removingChIdColl = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    // One SaveChanges commits both the dependent-row deletions and the SRV
                    // deletions.
                    hotelEntities.SaveChanges();

                    foreach (var record in removingChIdColl)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }

                    hotelEntities.SaveChanges();
                }

                foreach (var atscExt in atvCollection)
                {
                    if (atscExt.ChannelId == 0 || atscExt.SRVId == 0)
                    {
                        // chNum comes from DisplayNumber.Value rather than a PTC, and every tuning
                        // field is set to its Invalid value. lna, dig and groupId are not assigned
                        // and keep their defaults.
                        CHNL newChannel = new CHNL()
                        {
                            chType = (int)ChannelType.CableExternal,
                            chNum = Convert.ToInt64(atscExt.DisplayNumber.Value),
                            srvProfile = (int)SvcProfile.TvAudio,
                            freq = (int)Frequency.Invalid,
                            band = (int)BandWidth.Invalid,
                            mod = (int)Modulation.Invalid,
                            sr = (int)SymbolRate.Invalid,
                            pol = (int)Polarization.Invalid
                        };
                        hotelEntities.CHNLs.Add(newChannel);
                        hotelEntities.SaveChanges();

                        long ChannelID = newChannel.chId;
                        SRV newsrv = new SRV();
                        newsrv.chId = ChannelID;
                        newsrv.major = atscExt.DisplayNumber;
                        newsrv.minor = 0;
                        newsrv.srvType = (int)ServiceType.Invalid;
                        // DisplayNumber also serves as the program number of a new external
                        // service.
                        newsrv.progNum = atscExt.DisplayNumber;
                        newsrv.srvName = atscExt.ChannelName;
                        // Convert.ToInt16 parses Source, the decimal string GetCableExternal made
                        // from srcType. A null Source becomes 0, and a non-numeric one throws
                        // FormatException.
                        newsrv.srcType = Convert.ToInt16(atscExt.Source);
                        newsrv.hidden = Convert.ToBoolean(atscExt.Hidden);
                        newsrv.tsid = 65535;
                        newsrv.vidEncType = (int)VideoType.Invalid;
                        newsrv.vidPid = 65535;
                        newsrv.pcr = 65535;
                        newsrv.lockMode = false;
                        newsrv.mem = true;
                        newsrv.memBySI = true;
                        newsrv.elim = false;
                        newsrv.hideGuide = false;
                        newsrv.srv3d = false;
                        newsrv.scrambled = false;
                        newsrv.scrmInPMT = false;
                        newsrv.numSel = true;
                        newsrv.plpId = 65535;
                        newsrv.cacheId = 0;
                        newsrv.resInfoType = (int)ResolutionInfoType.WidthHeightInfo;
                        newsrv.resInfoWidth = -1;
                        newsrv.resInfoHeight = -1;
                        newsrv.resInfoFrNum = -1;
                        newsrv.resInfoFrDenom = false;
                        newsrv.htlProgType = (int)HotelProgramType.Invalid;
                        newsrv.modifiedByUser = false;
                        newsrv.caSrvType = (int)ScrambSource.NotDefined;
                        newsrv.caDevType = (int)ScrambMethod.Invalid;
                        newsrv.ipg = false;
                        newsrv.isAtscUHD = (int)ServiceIsAtscUHD.IS_ATSC_NON_UHD_SERVICE;
                        hotelEntities.SRVs.Add(newsrv);
                        hotelEntities.SaveChanges();

                        long serviceID = newsrv.srvId;
                        // Country row only when Language is not 255.
                        if (atscExt.Language != 255)
                        {
                            SRV_CNTRY srvCountry = new SRV_CNTRY()
                            {
                                srvId = serviceID,
                                cntryId = atscExt.Language
                            };
                            hotelEntities.SRV_CNTRY.Add(srvCountry);
                            hotelEntities.SaveChanges();
                        }

                        if (atscExt.GenreList != null && atscExt.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in atscExt.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceID,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (atscExt.Favourites >= 0)
                        {
                            this.InsertReocrdInBank(serviceID, (byte)atscExt.Favourites);
                        }


                    }
                    else
                    {
                        long serviceIDValue = 0;
                        if (srvList.Any(d => d.srvId == atscExt.SRVId))
                        {
                            // Only major, name and hidden change on update. Source, progNum and
                            // the channel's chNum keep their stored values.
                            SRV existingSrv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscExt.SRVId);
                            if (existingSrv != null)
                            {
                                existingSrv.major = atscExt.DisplayNumber;
                                existingSrv.srvName = atscExt.ChannelName;
                                existingSrv.hidden = Convert.ToBoolean(atscExt.Hidden);
                                hotelEntities.Entry(existingSrv).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = existingSrv.srvId;
                            }
                        }

                        if (srvCNTRYList.Any(d => d.srvId == atscExt.SRVId))
                        {
                            SRV_CNTRY existingSrvCNTRY = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscExt.SRVId);

                            if (existingSrvCNTRY != null)
                            {
                                existingSrvCNTRY.cntryId = atscExt.Language;
                                hotelEntities.Entry(existingSrvCNTRY).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // The external service's genres are replaced by the incoming collection.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var removingSrvIdColl = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(removingSrvIdColl);
                            hotelEntities.SaveChanges();
                        }
                        if (atscExt.GenreList != null && atscExt.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (var m in atscExt.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE srvGenre = new SRV_HOTEL_GENRE()
                                {
                                    srvId = serviceIDValue,
                                    htGnrId = m
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(srvGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (atscExt.Favourites >= 0)
                        {
                            // Bank rows are rewritten from the bitmask.
                            this.InsertReocrdInBank(serviceIDValue, (byte)atscExt.Favourites);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region FAV Bank
        /// <summary>
        /// Replaces a service's favourite-bank rows with those encoded in the favourites bitmask.
        /// Rows for the service found in the cached srvBankList are deleted and committed first.
        /// Then 0 adds nothing, 1 to 7 are expanded bit by bit (1 to bank 1, 2 to bank 2, 4 to bank
        /// 3), and any larger value is stored as one bank with that number.
        /// </summary>
        private void InsertReocrdInBank(long serviceId, byte favourites)
        {
            try
            {
                byte bankIndex = favourites;
                // Old bank rows are removed before the new ones are added, so calling this twice
                // with the same value does not leave duplicate rows from the cached list.
                if (srvBankList.Any(m => m.srvId == serviceId))
                {
                    var removingSrvIdCollection = srvBankList.Where(m => m.srvId == serviceId);
                    hotelEntities.SRV_BANK.RemoveRange(removingSrvIdCollection);
                    hotelEntities.SaveChanges();
                }
                // A zero bitmask ends with the service in no bank, because its old rows have
                // already been deleted.
                if (favourites != 0)
                {
                    SRV_BANK srvbank;
                    // Each case adds the banks for the set bits and saves once. Example: 5 is 1 +
                    // 4, giving banks 1 and 3; 6 is 2 + 4, giving banks 2 and 3.
                    switch (bankIndex)
                    {
                        case 1:
                            {
                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = bankIndex };
                                hotelEntities.SRV_BANK.Add(srvbank);
                                hotelEntities.SaveChanges();
                            }
                            break;
                        case 2:
                            {
                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = bankIndex };
                                hotelEntities.SRV_BANK.Add(srvbank);
                                hotelEntities.SaveChanges();
                            }
                            break;

                        // 3 is bits 1 and 2, so banks 1 and 2 are both added before a single save.
                        case 3:
                            {
                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = 1 };
                                hotelEntities.SRV_BANK.Add(srvbank);

                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = 2 };
                                hotelEntities.SRV_BANK.Add(srvbank);

                                hotelEntities.SaveChanges();
                            }
                            break;
                        // The 4 bit stands for bank 3. This mirrors GetFavouriteValue, where every
                        // bank id other than 1 or 2 sets that bit, so a stored bank 5 is read as 4
                        // and written back as bank 3.
                        case 4:
                            {
                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = 3 };
                                hotelEntities.SRV_BANK.Add(srvbank);
                                hotelEntities.SaveChanges();
                            }
                            break;

                        case 5:
                            {
                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = 1 };
                                hotelEntities.SRV_BANK.Add(srvbank);

                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = 3 };
                                hotelEntities.SRV_BANK.Add(srvbank);

                                hotelEntities.SaveChanges();
                            }
                            break;

                        case 6:
                            {
                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = 2 };
                                hotelEntities.SRV_BANK.Add(srvbank);

                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = 3 };
                                hotelEntities.SRV_BANK.Add(srvbank);

                                hotelEntities.SaveChanges();
                            }
                            break;

                        // 7 has all three bits set, so the service is put in banks 1, 2 and 3.
                        case 7:
                            {
                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = 1 };
                                hotelEntities.SRV_BANK.Add(srvbank);

                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = 2 };
                                hotelEntities.SRV_BANK.Add(srvbank);

                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = 3 };
                                hotelEntities.SRV_BANK.Add(srvbank);

                                hotelEntities.SaveChanges();
                            }
                            break;
                        // Values 8 to 255 are not split into bits; the number itself becomes the
                        // bankId. For example, 9 writes a single bank 9 row.
                        default:
                            {
                                srvbank = new SRV_BANK() { srvId = serviceId, bankId = bankIndex };
                                hotelEntities.SRV_BANK.Add(srvbank);
                                hotelEntities.SaveChanges();
                            }
                            break;
                    }
                }
            }
            catch
            {
                // Rethrows unchanged. If the first SaveChanges succeeded, the old bank rows are
                // already gone.
                throw;
            }
        }

        /// <summary>
        /// Turns a service's bank ids into a bitmask from 0 to 7: bank 1 sets 1, bank 2 sets 2, and
        /// any other id sets 4. Repeated ids count once, so [1, 1, 3] and [1, 5] both give 5.
        /// InsertReocrdInBank reverses this, writing the 4 bit as bank 3.
        /// </summary>
        private int GetFavouriteValue(List<long> lstBank)
        {
            int retVal = 0;

            try
            {
                int multiplyVal1 = 0;
                int multiplyVal2 = 0;
                int multiplyVal3 = 0;

                // A null list throws inside the try, and the empty catch swallows it, so the
                // method returns 0. An empty list also yields 0, because no flag gets set.
                foreach (long m in lstBank)
                {
                    if (m == 1)
                        multiplyVal1 = 1;
                    else if (m == 2)
                        multiplyVal2 = 1;
                    else
                        multiplyVal3 = 1;
                }

                // Each flag is 0 or 1, so the sum is the bitmask. Example: banks [2, 3] give 0 +
                // 1*2 + 1*4 = 6.
                retVal = (multiplyVal1) + (multiplyVal2 * 2) + (multiplyVal3 * 4);
            }
            catch
            {
            }

            return retVal;
        }
        #endregion

    }
}
