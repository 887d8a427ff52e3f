/*
 * Maps the hotel TV channel tables held by the AbstractDataObject base class to and from Tizen
 * channel-map entities, with one Get/Save pair per channel kind. Those tables are services,
 * channels and the per-service side tables for analogue data, country, genre, favourite banks and
 * IPTV addresses, and each pair selects CHNL rows by a fixed chType value. Get methods join
 * services to channels and project them into TizenDVBAnalog, TizenDVBDigital, TizenDVBSatellite,
 * TizenDVBIPTV or TizenDVBExternal objects, then byte-swap each name's UTF-16 code units; most
 * also fold the service's bank rows into a favourites bit mask through GetFavouriteValue. Save
 * methods swap names back and delete each stored service of their chType whose id is absent from
 * the incoming list, along with its side rows and any channel left without services. They then
 * insert entries whose ChannelId or SRVId is 0 and update the rest. Favourites are written back by
 * InsertReocrdInBank, which expands the bit mask into bank rows.
 */
using HotelBackend.Tizen.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace HotelBackend.Tizen.BLL.DataObject
{
    /// <summary>
    /// Concrete data object for the DVB hotel channel map. Each override reads or writes one
    /// channel kind, and all of them share the base class's row lists (srvList, channelList,
    /// genreList, srvBankList and the other per-service lists) and its hotelEntities context. The
    /// read and write sides agree on one chType number per kind. A list returned by a Get method
    /// can therefore be passed back to the matching Save method and be matched row for row by SRVId
    /// and ChannelId.
    /// </summary>
    public class HotelDVBDataObject : AbstractDataObject
    {
        /// <summary>
        /// Passes the connection string straight to AbstractDataObject and sets no state of its
        /// own. The lists and the hotelEntities context used by the overrides below are inherited
        /// members.
        /// </summary>
        public HotelDVBDataObject(string conn)
            : base(conn)
        {

        }

        /// <summary>
        /// Builds the channel-map list for channels with chType 1, each entry a TizenDVBAnalog
        /// upcast to TizenChannelMapEntity. The result comes from three passes: a LINQ join that
        /// projects the rows, a loop that byte-swaps names and computes favourites, and a
        /// conversion to the base type that keeps the same objects. Empty service or channel lists
        /// give an empty list, not null.
        /// </summary>
        public override List<TizenChannelMapEntity> GetATV()
        {
            List<TizenChannelMapEntity> channelMapEntityList = new List<TizenChannelMapEntity>();

            try
            {
                // The inner joins keep a service only when its chId matches a type-1 channel and
                // its srvId has an SRV_ANL row. A type-1 service without analogue colour and sound
                // data is left out of the result, and one with two SRV_ANL rows would appear
                // twice.
                List<TizenDVBAnalog> atvCollection = (from srv in srvList
                                                      join channels in channelList on srv.chId equals channels.chId
                                                      join analogue in srvAnlList on srv.srvId equals analogue.srvId
                                                      where channels.chType == 1
                                                      select new TizenDVBAnalog
                                                      {
                                                          // Frequency is the stored integer divided by 1000 as
                                                          // a float, so a freq of 175250 becomes 175.25; the
                                                          // Save methods multiply by 1000 again. DisplayNumber
                                                          // and MajorNumber both take major, and ProgramNumber
                                                          // and DummyProgramNumber both take progNum. Hidden
                                                          // turns the stored bool into 1 or 0, and GenreList
                                                          // carries every genre id linked to the service.
                                                          // Language is the first country id for the service,
                                                          // or 0 when it has none, because FirstOrDefault on
                                                          // an int sequence yields 0.
                                                          ChannelId = channels.chId, SRVId = srv.srvId, ChannelName = srv.srvName,
                                                          ProgramNumber = srv.progNum, DummyProgramNumber = srv.progNum, DisplayNumber = srv.major,
                                                          MajorNumber = srv.major, MinorNumber = srv.minor, Frequency = (float)channels.freq / 1000,
                                                          PTC = channels.chNum, Hidden = Convert.ToByte(srv.hidden), Genre = 0, ColourSystem = analogue.colorSys,
                                                          SoundSystem = analogue.soundSys,
                                                          GenreList = new Genre { GenreCollection = genreList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.htGnrId)).ToList() },
                                                          Language = srvCNTRYList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                                                      }).ToList();


                // Post-processing runs on the list already materialised by ToList. Changes made
                // here land on the same objects that are returned.
                foreach (TizenDVBAnalog channel in atvCollection)
                {
                    if (channel.ChannelName != null && channel.ChannelName.Trim() != string.Empty)
                    {
                        // Swaps the two bytes of every UTF-16 code unit in the name, which reads
                        // the text as if it had the opposite byte order. For example, 'A' is 41 00
                        // in little-endian UTF-16; swapping gives 00 41, which decodes to U+4100,
                        // and swapping again restores 'A'. The swap is its own inverse, so the
                        // Save methods run the same steps to turn names back into stored form.
                        // Null names and names that are empty or whitespace only are skipped and
                        // returned unchanged.
                        byte[] baSource = Encoding.Unicode.GetBytes(channel.ChannelName);
                        // baDest starts as a second encoding of the same name only to get an array
                        // of equal length; the loop below overwrites every byte of it.
                        byte[] baDest = Encoding.Unicode.GetBytes(channel.ChannelName);
                        // Encoding.Unicode.GetBytes emits two bytes per code unit and no
                        // byte-order mark, so the length is even and i + 1 stays inside the array.
                        for (int i = 0; i < baSource.Length; i += 2)
                        {
                            baDest[i] = baSource[i + 1];
                            baDest[i + 1] = baSource[i];
                        }
                        string targetvalue = Encoding.Unicode.GetString(baDest);
                        // Trim('\0') removes U+0000 code units from both ends of the swapped text.
                        // A code unit of 00 00 is still zero after swapping, so any such units at
                        // either end do not reach the returned ChannelName.
                        channel.ChannelName = targetvalue.Trim('\0');
                    }

                    // Collects the bank id of each SRV_BANK row for this service. ToList returns
                    // an empty list when there are none, and then Favourites keeps the value the
                    // new object was created with.
                    List<long> result = (from banks in srvBankList where banks.srvId == channel.SRVId select banks.bankId).ToList();
                    // GetFavouriteValue turns the bank ids into a bit mask: bank 1 adds 1, bank 2
                    // adds 2 and any other id adds 4, so banks {1, 3} give 5. For the analogue
                    // entity the result is cast to byte.
                    if (result != null && result.Count > 0)
                        channel.Favourites = (byte)GetFavouriteValue(result);
                }

                // ConvertAll with an identity delegate only upcasts. The returned list holds the
                // same TizenDVBAnalog objects built above, not copies.
                channelMapEntityList = atvCollection.ConvertAll<TizenChannelMapEntity>(delegate(TizenDVBAnalog d) { return d; });
            }
            catch (Exception ex)
            {
                // throw; rethrows the caught exception with its original stack trace, and ex is
                // not read.
                throw;
            }

            return channelMapEntityList;
        }

        /// <summary>
        /// Reads channels with chType 2 as TizenDVBDigital entries. It follows the same query,
        /// name-swap and favourites steps as GetATV but has no SRV_ANL join, so every type-2
        /// service joined to a channel is returned.
        /// </summary>
        public override List<TizenChannelMapEntity> GetDTV()
        {
            List<TizenChannelMapEntity> channelMapEntityList = new List<TizenChannelMapEntity>();

            try
            {
                List<TizenDVBDigital> dtvCollection = (from srv in srvList
                                                       join channels in channelList on srv.chId equals channels.chId
                                                       where channels.chType == 2
                                                       select new TizenDVBDigital
                                                       {
                                                           // Adds the tuning fields that digital entries carry:
                                                           // Modulation, Bandwidth and SymbolRate come from the
                                                           // channel row, and PLPID comes from the service row.
                                                           // Frequency uses the same divide-by-1000 scaling, so
                                                           // a stored 474000 becomes 474.
                                                           ChannelId = channels.chId, SRVId = srv.srvId, ChannelName = srv.srvName, ProgramNumber = srv.progNum,
                                                           DummyProgramNumber = srv.progNum, DisplayNumber = srv.major, MajorNumber = srv.major,
                                                           MinorNumber = srv.minor, Frequency = (float)channels.freq / 1000, Modulation = channels.mod,
                                                           Bandwidth = channels.band, SymbolRate = channels.sr, PLPID = srv.plpId, PTC = channels.chNum,
                                                           Hidden = Convert.ToByte(srv.hidden), Genre = 0,
                                                           GenreList = new Genre { GenreCollection = genreList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.htGnrId)).ToList() },
                                                           Language = srvCNTRYList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                                                       }).ToList();

                // Both steps in this loop change the TizenDVBDigital objects in dtvCollection
                // directly; nothing is rebuilt.
                foreach(TizenDVBDigital channel in dtvCollection)
                {
                    if (channel.ChannelName != null && channel.ChannelName.Trim() != string.Empty)
                    {
                        byte[] baSource = Encoding.Unicode.GetBytes(channel.ChannelName);
                        byte[] baDest = Encoding.Unicode.GetBytes(channel.ChannelName);
                        for (int i = 0; i < baSource.Length; i += 2)
                        {
                            baDest[i] = baSource[i + 1];
                            baDest[i + 1] = baSource[i];
                        }
                        string targetvalue = Encoding.Unicode.GetString(baDest);
                        channel.ChannelName = targetvalue.Trim('\0');
                    }

                    List<long> result = (from banks in srvBankList where banks.srvId == channel.SRVId select banks.bankId).ToList();
                    // Here the mask is assigned without a byte cast, unlike the analogue readers.
                    // GetFavouriteValue returns at most 7 (1 + 2 + 4).
                    if (result != null && result.Count > 0)
                        channel.Favourites = GetFavouriteValue(result);
                }

                // Upcasts the same TizenDVBDigital objects to TizenChannelMapEntity for the common
                // return type.
                channelMapEntityList = dtvCollection.ConvertAll<TizenChannelMapEntity>(delegate(TizenDVBDigital d) { return d; });
            }
            catch (Exception ex)
            {
                throw;
            }

            return channelMapEntityList;
        }

        /// <summary>
        /// Reads channels with chType 3 using the analogue shape of GetATV, including the inner
        /// join to SRV_ANL. The result has the form SaveCATV expects.
        /// </summary>
        public override List<TizenChannelMapEntity> GetCATV()
        {
            List<TizenChannelMapEntity> channelMapEntityList = new List<TizenChannelMapEntity>();

            try
            {
                // Same three-way join as GetATV but filtered on chType 3, so services without an
                // SRV_ANL row are excluded here as well.
                List<TizenDVBAnalog> atvCollection = (from srv in srvList
                                                      join channels in channelList on srv.chId equals channels.chId
                                                      join analogue in srvAnlList on srv.srvId equals analogue.srvId
                                                      where channels.chType == 3
                                                      select new TizenDVBAnalog
                                                      {
                                                          ChannelId = channels.chId, SRVId = srv.srvId, ChannelName = srv.srvName,
                                                          ProgramNumber = srv.progNum, DisplayNumber = srv.major, MinorNumber = srv.minor,
                                                          DummyProgramNumber = srv.progNum, MajorNumber = srv.major, Frequency = (float)channels.freq / 1000,
                                                          PTC = channels.chNum, Hidden = Convert.ToByte(srv.hidden), Genre = 0, ColourSystem = analogue.colorSys,
                                                          SoundSystem = analogue.soundSys,
                                                          GenreList = new Genre { GenreCollection = genreList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.htGnrId)).ToList() },
                                                          Language = srvCNTRYList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                                                      }).ToList();


                // Same per-entry processing as GetATV, including the byte cast of the favourites
                // mask.
                foreach (TizenDVBAnalog channel in atvCollection)
                {
                    if (channel.ChannelName != null && channel.ChannelName.Trim() != string.Empty)
                    {
                        byte[] baSource = Encoding.Unicode.GetBytes(channel.ChannelName);
                        byte[] baDest = Encoding.Unicode.GetBytes(channel.ChannelName);
                        for (int i = 0; i < baSource.Length; i += 2)
                        {
                            baDest[i] = baSource[i + 1];
                            baDest[i + 1] = baSource[i];
                        }
                        string targetvalue = Encoding.Unicode.GetString(baDest);
                        channel.ChannelName = targetvalue.Trim('\0');
                    }

                    List<long> result = (from banks in srvBankList where banks.srvId == channel.SRVId select banks.bankId).ToList();
                    if (result != null && result.Count > 0)
                        channel.Favourites = (byte)GetFavouriteValue(result);
                }

                channelMapEntityList = atvCollection.ConvertAll<TizenChannelMapEntity>(delegate(TizenDVBAnalog d) { return d; });
            }
            catch (Exception ex)
            {
                throw;
            }

            return channelMapEntityList;
        }

        /// <summary>
        /// Reads channels with chType 4 into TizenDVBDigital entries. It mirrors GetDTV except that
        /// PLPID is not filled from the service row.
        /// </summary>
        public override List<TizenChannelMapEntity> GetCDTV()
        {
            List<TizenChannelMapEntity> channelMapEntityList = new List<TizenChannelMapEntity>();

            try
            {
                List<TizenDVBDigital> dtvCollection = (from srv in srvList
                                                       join channels in channelList on srv.chId equals channels.chId
                                                       where channels.chType == 4
                                                       select new TizenDVBDigital
                                                       {
                                                           // Same digital mapping as GetDTV without PLPID,
                                                           // which keeps the entity's default value for these
                                                           // channels.
                                                           ChannelId = channels.chId, SRVId = srv.srvId, ChannelName = srv.srvName, ProgramNumber = srv.progNum,
                                                           DummyProgramNumber = srv.progNum, DisplayNumber = srv.major, MajorNumber = srv.major,
                                                           MinorNumber = srv.minor, Frequency = (float)channels.freq / 1000, Modulation = channels.mod,
                                                           Bandwidth = channels.band, PTC = channels.chNum, SymbolRate = channels.sr,
                                                           Hidden = Convert.ToByte(srv.hidden), Genre = 0,
                                                           GenreList = new Genre { GenreCollection = genreList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.htGnrId)).ToList() },
                                                           Language = srvCNTRYList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                                                       }).ToList();


                foreach (TizenDVBDigital channel in dtvCollection)
                {
                    if (channel.ChannelName != null && channel.ChannelName.Trim() != string.Empty)
                    {
                        byte[] baSource = Encoding.Unicode.GetBytes(channel.ChannelName);
                        byte[] baDest = Encoding.Unicode.GetBytes(channel.ChannelName);
                        for (int i = 0; i < baSource.Length; i += 2)
                        {
                            baDest[i] = baSource[i + 1];
                            baDest[i + 1] = baSource[i];
                        }
                        string targetvalue = Encoding.Unicode.GetString(baDest);
                        channel.ChannelName = targetvalue.Trim('\0');
                    }

                    List<long> result = (from banks in srvBankList where banks.srvId == channel.SRVId select banks.bankId).ToList();
                    if (result != null && result.Count > 0)
                        channel.Favourites = GetFavouriteValue(result);
                }

                channelMapEntityList = dtvCollection.ConvertAll<TizenChannelMapEntity>(delegate(TizenDVBDigital d) { return d; });
            }
            catch (Exception ex)
            {
                throw;
            }

            return channelMapEntityList;
        }

        /// <summary>
        /// Reads channels with chType 7 into TizenDVBSatellite entries. Unlike the terrestrial and
        /// cable readers it has no try block, so exceptions reach the caller directly. Those
        /// readers' catch blocks only rethrow, so the caller sees the same exceptions either way.
        /// </summary>
        public override List<TizenChannelMapEntity> GetSDTV()
        {
            List<TizenChannelMapEntity> channelMapEntityList = new List<TizenChannelMapEntity>();

            List<TizenDVBSatellite> sdtvCollection = (from srv in srvList
                                                      join channels in channelList on srv.chId equals channels.chId
                                                      where channels.chType == 7
                                                      select new TizenDVBSatellite
                                                      {
                                                          // Satellite entries put the channel number into
                                                          // ChannelNum instead of PTC and carry Modulation and
                                                          // SymbolRate but no Bandwidth. SaveSDTV reads
                                                          // ChannelNum back into chNum.
                                                          ChannelId = channels.chId, ChannelNum = channels.chNum, SRVId = srv.srvId, ChannelName = srv.srvName,
                                                          ProgramNumber = srv.progNum, DummyProgramNumber = srv.progNum, DisplayNumber = srv.major,
                                                          MajorNumber = srv.major, MinorNumber = srv.minor, Frequency = (float)channels.freq / 1000,
                                                          Modulation = channels.mod, SymbolRate = channels.sr, Hidden = Convert.ToByte(srv.hidden), Genre = 0,
                                                          GenreList = new Genre { GenreCollection = genreList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.htGnrId)).ToList() },
                                                          Language = srvCNTRYList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                                                      }).ToList();

            // Same name swap and favourites computation as GetDTV, applied to each satellite entry
            // in place.
            foreach (TizenDVBSatellite channel in sdtvCollection)
            {
                if (channel.ChannelName != null && channel.ChannelName.Trim() != string.Empty)
                {
                    byte[] baSource = Encoding.Unicode.GetBytes(channel.ChannelName);
                    byte[] baDest = Encoding.Unicode.GetBytes(channel.ChannelName);
                    for (int i = 0; i < baSource.Length; i += 2)
                    {
                        baDest[i] = baSource[i + 1];
                        baDest[i + 1] = baSource[i];
                    }
                    string targetvalue = Encoding.Unicode.GetString(baDest);
                    channel.ChannelName = targetvalue.Trim('\0');
                }

                List<long> result = (from banks in srvBankList where banks.srvId == channel.SRVId select banks.bankId).ToList();
                if (result != null && result.Count > 0)
                    channel.Favourites = GetFavouriteValue(result);
            }

            channelMapEntityList = sdtvCollection.ConvertAll<TizenChannelMapEntity>(delegate(TizenDVBSatellite d) { return d; });

            return channelMapEntityList;
        }

        /// <summary>
        /// Reads channels with chType 10 into TizenDVBIPTV entries. It adds the stream address and
        /// port from SRV_HOTEL_IPTV and a DRM flag derived from how the port is stored. Names and
        /// favourites are handled as for the broadcast kinds.
        /// </summary>
        public override List<TizenChannelMapEntity> GetIPTV()
        {
            List<TizenChannelMapEntity> channelMapEntityList = new List<TizenChannelMapEntity>();

            List<TizenDVBIPTV> iPTVCollection = (from srv in srvList
                                                 join channels in channelList on srv.chId equals channels.chId
                                                 where channels.chType == 10
                                                 select new TizenDVBIPTV
                                                 {
                                                     // IPTV entries split the service numbers into
                                                     // DisplayNumber1 (major) and DisplayNumber2 (minor),
                                                     // and minor is also copied to MinorNumber.
                                                     // ProgramGuide is the service's ipg flag as 1 or 0,
                                                     // and Modulation comes from the channel row. No
                                                     // frequency is read for this kind.
                                                     ChannelId = channels.chId, SRVId = srv.srvId, ChannelName = srv.srvName, DisplayNumber1 = srv.major,
                                                     DisplayNumber2 = srv.minor, MinorNumber = srv.minor, ProgramNumber = srv.progNum,
                                                     ProgramGuide = Convert.ToByte(srv.ipg), PTC = channels.chNum, Modulation = channels.mod,
                                                     Hidden = Convert.ToByte(srv.hidden), Genre = 0,
                                                     GenreList = new Genre { GenreCollection = genreList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.htGnrId)).ToList() },
                                                     Language = srvCNTRYList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.cntryId)).FirstOrDefault(),
                                                     Url = srvIPTVList.Where(iptv => iptv.srvId == srv.srvId).Select(iptv => iptv.htlIp.ToString()).FirstOrDefault(),
                                                     IPPort = srvIPTVList.Where(iptvUrl => iptvUrl.srvId == srv.srvId).Select(iptvUrl => iptvUrl.htlPort.ToString()).FirstOrDefault(),
                                                     DRM = (srvIPTVList.Where(iptv => iptv.srvId == srv.srvId).Select(iptv => iptv.htlIp.ToString()).Count() > 0 ? (srvIPTVList.Where(iptvUrl => iptvUrl.srvId == srv.srvId && iptvUrl.htlPort == string.Empty).Select(iptvUrl => iptvUrl.htlIp.ToString()).Count() > 0 ? 0 : 1): 1)
                                                 }).ToList();

            // Same name swap and bank-mask computation as the other readers, applied to each IPTV
            // entry.
            foreach (TizenDVBIPTV channel in iPTVCollection)
            {
                if (channel.ChannelName != null && channel.ChannelName.Trim() != string.Empty)
                {
                    byte[] baSource = Encoding.Unicode.GetBytes(channel.ChannelName);
                    byte[] baDest = Encoding.Unicode.GetBytes(channel.ChannelName);
                    for (int i = 0; i < baSource.Length; i += 2)
                    {
                        baDest[i] = baSource[i + 1];
                        baDest[i + 1] = baSource[i];
                    }
                    string targetvalue = Encoding.Unicode.GetString(baDest);
                    channel.ChannelName = targetvalue.Trim('\0');
                }

                List<long> result = (from banks in srvBankList where banks.srvId == channel.SRVId select banks.bankId).ToList();
                if (result != null && result.Count > 0)
                    channel.Favourites = GetFavouriteValue(result);
            }

            channelMapEntityList = iPTVCollection.ConvertAll<TizenChannelMapEntity>(delegate(TizenDVBIPTV d) { return d; });

            return channelMapEntityList;
        }

        /// <summary>
        /// Returns a new empty list and queries no rows for this kind; SaveAirExternal likewise
        /// writes nothing.
        /// </summary>
        public override List<TizenChannelMapEntity> GetAirExternal()
        {
            List<TizenChannelMapEntity> channelMapEntityList = new List<TizenChannelMapEntity>();

            return channelMapEntityList;
        }

        /// <summary>
        /// Reads channels with chType 11 into TizenDVBExternal entries. It swaps names like the
        /// other readers but does not read SRV_BANK, so this method does not set Favourites.
        /// </summary>
        public override List<TizenChannelMapEntity> GetCableExternal()
        {
            List<TizenChannelMapEntity> channelMapEntityList = new List<TizenChannelMapEntity>();

            List<TizenDVBExternal> atscCollection = (from srv in srvList
                                                     join channels in channelList on srv.chId equals channels.chId
                                                     where channels.chType == 11
                                                     select new TizenDVBExternal
                                                     {
                                                         // External entries carry only numbering, name,
                                                         // source, hidden, genre and country; no frequency or
                                                         // tuning data is read. srcType becomes text in
                                                         // Source, and SaveCableExternal parses it back with
                                                         // Convert.ToInt16.
                                                         ChannelId = channels.chId,
                                                         SRVId = srv.srvId,
                                                         ChannelName = srv.srvName,
                                                         DisplayNumber = srv.major,
                                                         MinorNumber = srv.minor,
                                                         ProgramNumber = srv.progNum,
                                                         MajorNumber = srv.major,
                                                         Source = srv.srcType.ToString(),
                                                         Hidden = Convert.ToByte(srv.hidden), Genre = 0,
                                                         GenreList = new Genre { GenreCollection = genreList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.htGnrId)).ToList() },
                                                         Language = srvCNTRYList.Where(coun => coun.srvId == srv.srvId).Select(coun => Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                                                     }).ToList();

            // Only the name swap runs in this loop; no favourites mask is computed for external
            // channels.
            foreach (TizenDVBExternal channel in atscCollection)
            {
                if (channel.ChannelName != null && channel.ChannelName.Trim() != string.Empty)
                {
                    byte[] baSource = Encoding.Unicode.GetBytes(channel.ChannelName);
                    byte[] baDest = Encoding.Unicode.GetBytes(channel.ChannelName);
                    for (int i = 0; i < baSource.Length; i += 2)
                    {
                        baDest[i] = baSource[i + 1];
                        baDest[i + 1] = baSource[i];
                    }
                    string targetvalue = Encoding.Unicode.GetString(baDest);
                    channel.ChannelName = targetvalue.Trim('\0');
                }
            }

            // Upcasts the external entries for the common return type. The list is empty when no
            // type-11 service is joined to a channel.
            channelMapEntityList = atscCollection.ConvertAll<TizenChannelMapEntity>(delegate(TizenDVBExternal d) { return d; });

            return channelMapEntityList;
        }

        /// <summary>
        /// Replaces the stored analogue (chType 1) channel map with the given list. It swaps names
        /// back to stored byte order, then deletes each type-1 service the list no longer contains,
        /// along with its side rows and orphaned channels. It then inserts entries whose ChannelId
        /// or SRVId is 0 and updates the others. The caller's objects are changed in place, because
        /// the cast keeps the same references.
        /// </summary>
        public override void SaveATV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            // Each element must be a TizenDVBAnalog. Any other subclass makes the cast throw
            // InvalidCastException before anything is written.
            List<TizenDVBAnalog> atvCollection = channelMapEntityColl.ConvertAll<TizenDVBAnalog>(delegate(TizenChannelMapEntity b) { return (TizenDVBAnalog)b; });
            // Names are swapped outside the try block and before any database work, so both
            // inserted and updated service names get the stored byte order. Because the objects
            // are shared, the caller's ChannelName values change as well.
            foreach(TizenDVBAnalog channel in atvCollection)
             {
                 if (channel.ChannelName != null && channel.ChannelName.Trim() != string.Empty)
                 {
                     byte[] baSource = Encoding.Unicode.GetBytes(channel.ChannelName);
                     byte[] baDest = Encoding.Unicode.GetBytes(channel.ChannelName);
                     for (int i = 0; i < baSource.Length; i += 2)
                     {
                         baDest[i] = baSource[i + 1];
                         baDest[i + 1] = baSource[i];
                     }
                     string targetvalue = Encoding.Unicode.GetString(baDest);
                     channel.ChannelName = targetvalue.Trim('\0');
                 }
             }
             try
             {
                 // Collects each service currently joined to a type-1 channel from the base-class
                 // lists. Unlike GetATV, this query does not require an SRV_ANL row.
                 List<SRV> srvIdColl = (from srv in srvList
                                        join channels in channelList on srv.chId equals channels.chId
                                        where channels.chType == 1
                                        select srv).ToList();

                 // A stored service is stale when no incoming entry has its srvId. New entries
                 // carry SRVId 0, so they never keep an existing row alive, and an empty incoming
                 // list marks every type-1 service as stale. For example, stored ids {10, 11, 12}
                 // against incoming SRVIds {10, 0} leave 11 and 12 for removal.
                 List<SRV> srvIdRemList = srvIdColl.Where(m => !atvCollection.Any(d => d.SRVId == m.srvId)).ToList();

                 // The removal block runs only when at least one stale service was found.
                 if (srvIdRemList != null && srvIdRemList.Count() > 0)
                 {
                     // Each side table keyed by srvId is cleared for the stale services before the
                     // SRV rows themselves. All removals are queued on the context and written by
                     // one SaveChanges. The sequences are filtered from the base-class lists, so
                     // only rows present in those lists are removed.
                     IEnumerable<SRV_ISDB> isdbRecord = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                     hotelEntities.SRV_ISDB.RemoveRange(isdbRecord);

                     IEnumerable<SRV_HOTEL_GENRE> genreRecord = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                     hotelEntities.SRV_HOTEL_GENRE.RemoveRange(genreRecord);

                     IEnumerable<SRV_FAV> favouriteRecord = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                     hotelEntities.SRV_FAV.RemoveRange(favouriteRecord);

                     IEnumerable<SRV_DVB_EXT> dvbExtRecord = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                     hotelEntities.SRV_DVB_EXT.RemoveRange(dvbExtRecord);

                     IEnumerable<SRV_DVB> dvbRecord = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                     hotelEntities.SRV_DVB.RemoveRange(dvbRecord);

                     IEnumerable<SRV_CNTRY> cntryRecord = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                     hotelEntities.SRV_CNTRY.RemoveRange(cntryRecord);

                     IEnumerable<SRV_BANK> bankRecord = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                     hotelEntities.SRV_BANK.RemoveRange(bankRecord);

                     IEnumerable<SRV_ATSC> atscRecord = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                     hotelEntities.SRV_ATSC.RemoveRange(atscRecord);

                     IEnumerable<SRV_ANL> analoguRecord = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                     hotelEntities.SRV_ANL.RemoveRange(analoguRecord);

                     // chnlRec is a deferred query over channelList that picks the channels the
                     // stale services pointed to. It is enumerated only after the services are
                     // deleted, which the orphan check below relies on.
                     IEnumerable<CHNL> chnlRec = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));                    

                     // Removes the stale SRV rows in the same batch as their side rows. This
                     // SaveChanges must run before the channel check, so that the database no
                     // longer holds these services when it is queried.
                     hotelEntities.SRVs.RemoveRange(srvIdRemList);
                     hotelEntities.SaveChanges();

                     foreach (CHNL record in chnlRec)
                     {
                         // A channel is deleted only if no service at all still refers to it. This
                         // Any runs against the database, so a channel shared with a surviving
                         // service, even one of another chType, is kept.
                         if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                         {
                             hotelEntities.CHNLs.Remove(record);
                         }
                     }
                     // Commits the channel removals queued in the loop; when none were queued,
                     // nothing is written.
                     hotelEntities.SaveChanges();
                 }

                 // Second pass over the incoming list: entries not matched to stored rows are
                 // inserted, and the rest are updated in place.
                 foreach (TizenDVBAnalog dvbAnalog in atvCollection)
                 {
                     // An entry counts as new when either id is 0. An entry with a real SRVId but
                     // ChannelId 0 therefore gets a fresh channel and service rather than an
                     // update of its existing service.
                     if (dvbAnalog.ChannelId == 0 || dvbAnalog.SRVId == 0)
                     {
                         // Builds the channel row from PTC and Frequency; Frequency is scaled back
                         // by 1000 and truncated to long, so 175.25 becomes 175250. Fields the
                         // entity does not carry get the fixed values shown, with dig false for
                         // analogue.
                         CHNL chnls = new CHNL
                         {
                             chType = 1, chNum = (long)dvbAnalog.PTC, freq = (long)(dvbAnalog.Frequency * 1000), srvProfile = 2, band = -1, mod = 3, sr = 65535, pol = -1, lna = false, dig = false, groupId = 0
                         };
                         hotelEntities.CHNLs.Add(chnls);
                         // SaveChanges runs before the service row is built so that chnls.chId
                         // holds the key assigned on insert; the service row needs it as its chId.
                         hotelEntities.SaveChanges();

                         long chIDValue = chnls.chId;

                         // major falls back to the program number when DisplayNumber is 0:
                         // DisplayNumber 0 with ProgramNumber 5 stores major 5, while
                         // DisplayNumber 7 stores 7. Each other service column the entity does not
                         // carry receives a fixed constant.
                         SRV srvRecord = new SRV
                         {
                             chId = chIDValue,
                             major = (dvbAnalog.DisplayNumber == 0 ? dvbAnalog.ProgramNumber : dvbAnalog.DisplayNumber),
                             minor = dvbAnalog.MinorNumber, srvName = dvbAnalog.ChannelName, progNum = dvbAnalog.ProgramNumber,
                             hidden = Convert.ToBoolean(dvbAnalog.Hidden), srvType = -1, tsid = 65535, vidEncType = -1, vidPid = 65535, pcr = 65535, lockMode = false,
                             mem = true, memBySI = true, elim = false, hideGuide = false, srv3d = false, scrambled = false, scrmInPMT = false, numSel = true,
                             plpId = 65535, cacheId = 0, resInfoType = -1, resInfoWidth = -1, resInfoHeight = -1, resInfoFrNum = -1, resInfoFrDenom = false,
                             htlProgType = -1, modifiedByUser = false, caSrvType = 0, caDevType = -1, ipg = false, srcType = 0, isAtscUHD = 0
                         };

                         hotelEntities.SRVs.Add(srvRecord);
                         // The service is saved before its side rows so that srvRecord.srvId is
                         // filled in for them.
                         hotelEntities.SaveChanges();

                         long srvIDValue = srvRecord.srvId;

                         // Each new analogue service gets its SRV_ANL row with colour and sound
                         // system. Without it, GetATV's inner join would drop the service on the
                         // next read.
                         SRV_ANL anaRecord = new SRV_ANL
                         {
                             srvId = srvIDValue,
                             colorSys = dvbAnalog.ColourSystem, soundSys = dvbAnalog.SoundSystem
                         };

                         hotelEntities.SRV_ANL.Add(anaRecord);
                         hotelEntities.SaveChanges();

                         // A Language of 255 skips the country row. Any other value, including the
                         // 0 that GetATV yields for a service without a country, is stored as a
                         // country id.
                         if (dvbAnalog.Language != 255)
                         {
                             SRV_CNTRY cntryRecord = new SRV_CNTRY
                             {
                                 srvId = srvIDValue,
                                 cntryId = (long)dvbAnalog.Language
                             };

                             hotelEntities.SRV_CNTRY.Add(cntryRecord);
                             hotelEntities.SaveChanges();
                         }

                         // Adds one SRV_HOTEL_GENRE row per id in GenreList, each saved on its
                         // own. A null GenreList or an empty collection adds none.
                         if (dvbAnalog.GenreList != null && dvbAnalog.GenreList.GenreCollection.Count() > 0)
                         {
                             foreach (int id in dvbAnalog.GenreList.GenreCollection)
                             {
                                 SRV_HOTEL_GENRE genreRecord = new SRV_HOTEL_GENRE
                                 {
                                     srvId = srvIDValue,
                                     htGnrId = id
                                 };
                                 hotelEntities.SRV_HOTEL_GENRE.Add(genreRecord);
                                 hotelEntities.SaveChanges();
                             }
                         }

                         // Hands the favourites mask to InsertReocrdInBank, which clears any bank
                         // rows for this service and then writes one row per set bank; a mask of 0
                         // only clears.
                         if (dvbAnalog.Favourites >= 0)
                         {
                             InsertReocrdInBank(srvIDValue, dvbAnalog.Favourites);
                         }
                     }
                     else
                     {
                         // serviceIDValue stays 0 unless the service row below is found and
                         // updated. The genre and bank steps that follow use this value, not
                         // dvbAnalog.SRVId.
                         long serviceIDValue = 0;

                         // The cached channelList decides whether to touch the channel, and the
                         // row is then fetched through the context so EF tracks it. Only
                         // srvProfile is rewritten, forced to 2; frequency and channel number are
                         // not updated on this path.
                         if (channelList.Any(d => d.chId == dvbAnalog.ChannelId))
                         {
                             CHNL rec = hotelEntities.CHNLs.SingleOrDefault(d => d.chId == dvbAnalog.ChannelId);
                             if (rec != null)
                             {
                                 rec.srvProfile = 2;
                                 hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                 hotelEntities.SaveChanges();
                             }
                         }

                         // Updates the editable service columns from the entry. Unlike the insert
                         // branch, major takes DisplayNumber as given, with no fallback to
                         // ProgramNumber when it is 0.
                         if (srvList.Any(d => d.srvId == dvbAnalog.SRVId))
                         {
                             SRV srvRec = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == dvbAnalog.SRVId);
                             if (srvRec != null)
                             {
                                 srvRec.major = dvbAnalog.DisplayNumber;
                                 srvRec.minor = dvbAnalog.MinorNumber;
                                 srvRec.hidden = Convert.ToBoolean(dvbAnalog.Hidden);
                                 srvRec.progNum = dvbAnalog.ProgramNumber;
                                 srvRec.srvName = dvbAnalog.ChannelName;
                                 // Setting the entry state to Modified marks every property of
                                 // srvRec as changed. SaveChanges therefore writes the whole row,
                                 // not only the five fields assigned above.
                                 hotelEntities.Entry(srvRec).State = System.Data.Entity.EntityState.Modified;
                                 hotelEntities.SaveChanges();
                                 serviceIDValue = srvRec.srvId;
                             }
                         }

                         // An existing country row is overwritten with Language, even when it is
                         // 255. When the service has no country row, none is created on this path.
                         if (srvCNTRYList.Any(d => d.srvId == dvbAnalog.SRVId))
                         {
                             SRV_CNTRY rec = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == dvbAnalog.SRVId);
                             if (rec != null)
                             {
                                 rec.cntryId = (long)dvbAnalog.Language;
                                 hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                 hotelEntities.SaveChanges();
                             }
                         }

                         // Genres are replaced wholesale: the cached genre rows for the service
                         // are removed and saved first, then the entry's list is added back. An
                         // entry with an empty GenreList ends with no genres.
                         if (genreList.Any(m => m.srvId == serviceIDValue))
                         {
                             IEnumerable<SRV_HOTEL_GENRE> recGenre = genreList.Where(m => m.srvId == serviceIDValue);
                             hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recGenre);
                             hotelEntities.SaveChanges();
                         }

                         if (dvbAnalog.GenreList != null && dvbAnalog.GenreList.GenreCollection.Count() > 0)
                         {
                             foreach (int id in dvbAnalog.GenreList.GenreCollection)
                             {
                                 SRV_HOTEL_GENRE genreRec = new SRV_HOTEL_GENRE
                                 {
                                     srvId = serviceIDValue, htGnrId = id
                                 };
                                 hotelEntities.SRV_HOTEL_GENRE.Add(genreRec);
                                 hotelEntities.SaveChanges();
                             }
                         }

                         // Same bank rewrite as the insert branch, keyed by serviceIDValue.
                         if (dvbAnalog.Favourites >= 0)
                         {
                             InsertReocrdInBank(serviceIDValue, dvbAnalog.Favourites);
                         }
                     }
                 }
             }
             catch (Exception ex)
             {
                 // Rethrows unchanged; rows already committed by earlier SaveChanges calls in this
                 // method are not undone here.
                 throw;
             }
        }

        /// <summary>
        /// Saves the digital terrestrial (chType 2) map with the same remove-stale, insert-new,
        /// update-existing sequence as SaveATV. Channels are created with tuning parameters from
        /// the entity, and no SRV_ANL row is written.
        /// </summary>
        public override void SaveDTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Unlike SaveATV, the cast and the name swap sit inside the try block; an
                // InvalidCastException is still rethrown unchanged.
                List<TizenDVBDigital> dvbDigitalCollection = channelMapEntityColl.ConvertAll<TizenDVBDigital>(delegate(TizenChannelMapEntity b) { return (TizenDVBDigital)b; });

                foreach (TizenDVBDigital dvbDigital in dvbDigitalCollection)
                {
                    if (dvbDigital.ChannelName != null && dvbDigital.ChannelName.Trim() != string.Empty)
                    {
                        byte[] baSource = Encoding.Unicode.GetBytes(dvbDigital.ChannelName);
                        byte[] baDest = Encoding.Unicode.GetBytes(dvbDigital.ChannelName);
                        for (int i = 0; i < baSource.Length; i += 2)
                        {
                            baDest[i] = baSource[i + 1];
                            baDest[i + 1] = baSource[i];
                        }
                        string targetvalue = Encoding.Unicode.GetString(baDest);
                        dvbDigital.ChannelName = targetvalue.Trim('\0');
                    }
                }

                // Selects the chType 2 services that the incoming SRVIds are checked against.
                List<SRV> srvIdColl = (from srv in srvList
                                       join channels in channelList on srv.chId equals channels.chId
                                       where channels.chType == 2
                                       select srv).ToList();

                // Incoming entries whose SRVId matches no stored service, such as new ones with 0,
                // play no part here. Only stored services absent from the list are selected.
                List<SRV> srvIdRemList = srvIdColl.Where(m => !dvbDigitalCollection.Any(d => d.SRVId == m.srvId)).ToList();

                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    IEnumerable<SRV_ISDB> isdbRecord = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ISDB.RemoveRange(isdbRecord);

                    IEnumerable<SRV_HOTEL_GENRE> genreRecord = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(genreRecord);

                    IEnumerable<SRV_FAV> favouriteRecord = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_FAV.RemoveRange(favouriteRecord);

                    IEnumerable<SRV_DVB_EXT> dvbExtRecord = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB_EXT.RemoveRange(dvbExtRecord);

                    IEnumerable<SRV_DVB> dvbRecord = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB.RemoveRange(dvbRecord);

                    IEnumerable<SRV_CNTRY> cntryRecord = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_CNTRY.RemoveRange(cntryRecord);

                    IEnumerable<SRV_BANK> bankRecord = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_BANK.RemoveRange(bankRecord);

                    IEnumerable<SRV_ATSC> atscRecord = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ATSC.RemoveRange(atscRecord);

                    IEnumerable<SRV_ANL> analoguRecord = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ANL.RemoveRange(analoguRecord);

                    IEnumerable<CHNL> chnlRec = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));

                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    foreach (CHNL record in chnlRec)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    hotelEntities.SaveChanges();
                }

                // Inserts or updates one entry at a time in list order, and each step is saved
                // immediately.
                foreach (TizenDVBDigital dvb in dvbDigitalCollection)
                {
                    if (dvb.ChannelId == 0 || dvb.SRVId == 0)
                    {
                        // Digital channels keep the entity's Bandwidth, Modulation and SymbolRate
                        // and are flagged dig true. Frequency is scaled by 1000 and truncated, so
                        // 474.0 becomes 474000.
                        CHNL chnls = new CHNL
                        {
                            chType = 2, chNum = (long)dvb.PTC, freq = (long)(dvb.Frequency * 1000),
                            band = dvb.Bandwidth, mod = dvb.Modulation, sr = dvb.SymbolRate,
                            srvProfile = 2, pol = -1, lna = false, dig = true, groupId = 0
                        };
                        hotelEntities.CHNLs.Add(chnls);
                        // The channel is saved first so that chnls.chId can be used for the
                        // service row.
                        hotelEntities.SaveChanges();

                        long chIDValue = chnls.chId;

                        // Same service template as the analogue insert, except that plpId comes
                        // from the entity's PLPID instead of a fixed value. major again falls back
                        // to ProgramNumber when DisplayNumber is 0.
                        SRV srvRecord = new SRV
                        {
                            chId = chIDValue, major = (dvb.DisplayNumber == 0 ? dvb.ProgramNumber : dvb.DisplayNumber),
                            minor = dvb.MinorNumber, srvName = dvb.ChannelName, progNum = dvb.ProgramNumber, plpId = dvb.PLPID,
                            hidden = Convert.ToBoolean(dvb.Hidden), srvType = -1, tsid = 65535, vidEncType = -1, vidPid = 65535, pcr = 65535, lockMode = false,
                            mem = true, memBySI = true, elim = false, hideGuide = false,
                            srv3d = false, scrambled = false, scrmInPMT = false, numSel = true, cacheId = 0,
                            resInfoType = -1, resInfoWidth = -1, resInfoHeight = -1, resInfoFrNum = -1, resInfoFrDenom = false,
                            htlProgType = -1, modifiedByUser = false, caSrvType = 0, caDevType = -1, ipg = false, srcType = 0, isAtscUHD = 0
                        };

                        hotelEntities.SRVs.Add(srvRecord);
                        hotelEntities.SaveChanges();

                        long srvIDValue = srvRecord.srvId;                        

                        // Language is stored without a cast here; 255 still means no country row.
                        if (dvb.Language != 255)
                        {
                            SRV_CNTRY cntryRecord = new SRV_CNTRY
                            {
                                srvId = srvIDValue, 
                                cntryId = dvb.Language
                            };

                            hotelEntities.SRV_CNTRY.Add(cntryRecord);
                            hotelEntities.SaveChanges();
                        }

                        // Adds genre rows for the new service, one per id in the entry's list.
                        if (dvb.GenreList != null && dvb.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in dvb.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRecord = new SRV_HOTEL_GENRE
                                {
                                    srvId = srvIDValue, 
                                    htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRecord);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Favourites is narrowed to byte for InsertReocrdInBank; masks from
                        // GetFavouriteValue lie in 0 to 7, which the cast leaves unchanged.
                        if (dvb.Favourites >= 0)
                        {
                            InsertReocrdInBank(srvIDValue, (byte)dvb.Favourites);
                        }
                    }
                    else
                    {
                        // The update path keeps SaveATV's order: channel profile, service columns,
                        // country, genres, then banks, each saved separately.
                        long serviceIDValue = 0;

                        // As in SaveATV, only srvProfile changes on an existing channel. The
                        // entity's frequency, bandwidth, modulation and symbol rate are not
                        // written back here.
                        if (channelList.Any(d => d.chId == dvb.ChannelId))
                        {
                            CHNL rec = hotelEntities.CHNLs.SingleOrDefault(d => d.chId == dvb.ChannelId);
                            if (rec != null)
                            {
                                rec.srvProfile = 2;
                                hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }  
                        }

                        // Copies progNum, major, minor, name and hidden; PLPID is not written back
                        // on update.
                        if (srvList.Any(d => d.srvId == dvb.SRVId))
                        {
                            SRV srvRec = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == dvb.SRVId);
                            if (srvRec != null)
                            {
                                srvRec.progNum = dvb.ProgramNumber;
                                srvRec.major = dvb.DisplayNumber;
                                srvRec.minor = dvb.MinorNumber;
                                srvRec.srvName = dvb.ChannelName;
                                srvRec.hidden = Convert.ToBoolean(dvb.Hidden);
                                hotelEntities.Entry(srvRec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = srvRec.srvId; 
                            }                           
                        }

                        // The country row is updated only if the cached srvCNTRYList has one for
                        // this SRVId, and Language is written even when it is 255.
                        if (srvCNTRYList.Any(d => d.srvId == dvb.SRVId))
                        {
                            SRV_CNTRY rec = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == dvb.SRVId);
                            if (rec != null)
                            {
                                rec.cntryId =  dvb.Language;
                                hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges(); 
                            }                            
                        }

                        // Removal uses the cached genreList, so only genre rows present in it are
                        // deleted before the entry's set is added.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            IEnumerable<SRV_HOTEL_GENRE> recGenre = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recGenre);
                            hotelEntities.SaveChanges();
                        }

                        // Re-adds the entry's genres under serviceIDValue after the old ones were
                        // removed.
                        if (dvb.GenreList != null && dvb.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in dvb.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRec = new SRV_HOTEL_GENRE
                                {
                                    srvId = serviceIDValue, 
                                    htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRec);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Rewrites bank membership from the entry's mask after InsertReocrdInBank
                        // clears the old rows.
                        if (dvb.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte)dvb.Favourites);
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
        /// Saves cable analogue channels (chType 3) the same way as SaveATV, writing chType 3 on
        /// inserted channels and an SRV_ANL row for each new service.
        /// </summary>
        public override void SaveCATV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                List<TizenDVBAnalog> atvCollection = channelMapEntityColl.ConvertAll<TizenDVBAnalog>(delegate(TizenChannelMapEntity b) { return (TizenDVBAnalog)b; });

                foreach (TizenDVBAnalog channel in atvCollection)
                {
                    if (channel.ChannelName != null && channel.ChannelName.Trim() != string.Empty)
                    {
                        byte[] baSource = Encoding.Unicode.GetBytes(channel.ChannelName);
                        byte[] baDest = Encoding.Unicode.GetBytes(channel.ChannelName);
                        for (int i = 0; i < baSource.Length; i += 2)
                        {
                            baDest[i] = baSource[i + 1];
                            baDest[i + 1] = baSource[i];
                        }
                        string targetvalue = Encoding.Unicode.GetString(baDest);
                        channel.ChannelName = targetvalue.Trim('\0');
                    }
                }

                // Stale services are those on chType 3 channels whose srvId is not in the list.
                // Their side rows and any channel left empty are removed as in SaveATV.
                List<SRV> srvIdColl = (from srv in srvList
                                       join channels in channelList on srv.chId equals channels.chId
                                       where channels.chType == 3
                                       select srv).ToList();

                // Any stored type-3 service whose id is missing from the list is selected. Entries
                // with SRVId 0 are all treated as new.
                List<SRV> srvIdRemList = srvIdColl.Where(m => !atvCollection.Any(d => d.SRVId == m.srvId)).ToList();

                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    IEnumerable<SRV_ISDB> isdbRecord = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ISDB.RemoveRange(isdbRecord);

                    IEnumerable<SRV_HOTEL_GENRE> genreRecord = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(genreRecord);

                    IEnumerable<SRV_FAV> favouriteRecord = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_FAV.RemoveRange(favouriteRecord);

                    IEnumerable<SRV_DVB_EXT> dvbExtRecord = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB_EXT.RemoveRange(dvbExtRecord);

                    IEnumerable<SRV_DVB> dvbRecord = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB.RemoveRange(dvbRecord);

                    IEnumerable<SRV_CNTRY> cntryRecord = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_CNTRY.RemoveRange(cntryRecord);

                    IEnumerable<SRV_BANK> bankRecord = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_BANK.RemoveRange(bankRecord);

                    IEnumerable<SRV_ATSC> atscRecord = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ATSC.RemoveRange(atscRecord);

                    IEnumerable<SRV_ANL> analoguRecord = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ANL.RemoveRange(analoguRecord);

                    IEnumerable<CHNL> chnlRec = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));

                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    foreach (CHNL record in chnlRec)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    hotelEntities.SaveChanges();
                }

                // Inserts or updates each entry as in SaveATV.
                foreach (TizenDVBAnalog dvbAnalog in atvCollection)
                {
                    if (dvbAnalog.ChannelId == 0 || dvbAnalog.SRVId == 0)
                    {
                        // Same analogue channel template as SaveATV with chType 3: mod 3, sr 65535
                        // and band -1 are fixed, and dig is false.
                        CHNL chnls = new CHNL
                        {
                            chType = 3, chNum = (long)dvbAnalog.PTC, freq = (long)(dvbAnalog.Frequency * 1000), srvProfile = 2,
                            band = -1, mod = 3, sr = 65535, pol = -1, lna = false, dig = false, groupId = 0
                        };
                        hotelEntities.CHNLs.Add(chnls);
                        hotelEntities.SaveChanges();

                        long chIDValue = chnls.chId;

                        SRV srvRecord = new SRV
                        {
                            chId = chIDValue,
                            major = (dvbAnalog.DisplayNumber == 0 ? dvbAnalog.ProgramNumber : dvbAnalog.DisplayNumber),
                            minor = dvbAnalog.MinorNumber, srvName = dvbAnalog.ChannelName, progNum = dvbAnalog.ProgramNumber,
                            hidden = Convert.ToBoolean(dvbAnalog.Hidden), srvType = -1, tsid = 65535, vidEncType = -1, vidPid = 65535, pcr = 65535, lockMode = false,
                            mem = true, memBySI = true, elim = false, hideGuide = false, srv3d = false, scrambled = false, scrmInPMT = false, numSel = true,
                            plpId = 65535, cacheId = 0, resInfoType = -1, resInfoWidth = -1, resInfoHeight = -1, resInfoFrNum = -1, resInfoFrDenom = false,
                            htlProgType = -1, modifiedByUser = false, caSrvType = 0, caDevType = -1, ipg = false, srcType = 0, isAtscUHD = 0
                        };

                        hotelEntities.SRVs.Add(srvRecord);
                        hotelEntities.SaveChanges();

                        long srvIDValue = srvRecord.srvId;

                        // The SRV_ANL row keeps the new service visible to GetCATV, whose query
                        // joins on it.
                        SRV_ANL anaRecord = new SRV_ANL
                        {
                            srvId = srvIDValue, colorSys = dvbAnalog.ColourSystem, soundSys = dvbAnalog.SoundSystem
                        };

                        hotelEntities.SRV_ANL.Add(anaRecord);
                        hotelEntities.SaveChanges();

                        // A Language of 255 means no country row is added for the new service.
                        if (dvbAnalog.Language != 255)
                        {
                            SRV_CNTRY cntryRecord = new SRV_CNTRY
                            {
                                srvId = srvIDValue, cntryId = (long)dvbAnalog.Language
                            };

                            hotelEntities.SRV_CNTRY.Add(cntryRecord);
                            hotelEntities.SaveChanges();
                        }

                        if (dvbAnalog.GenreList != null && dvbAnalog.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in dvbAnalog.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRecord = new SRV_HOTEL_GENRE
                                {
                                    srvId = srvIDValue, htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRecord);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (dvbAnalog.Favourites >= 0)
                        {
                            InsertReocrdInBank(srvIDValue, dvbAnalog.Favourites);
                        }
                    }
                    else
                    {
                        // Stays 0 until the service row is found and updated below.
                        long serviceIDValue = 0;

                        if (channelList.Any(d => d.chId == dvbAnalog.ChannelId))
                        {
                            CHNL rec = hotelEntities.CHNLs.SingleOrDefault(d => d.chId == dvbAnalog.ChannelId);
                            if (rec != null)
                            {
                                rec.srvProfile = 2;
                                hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Updates the same five service columns as SaveATV, in an order that makes
                        // no difference because one SaveChanges writes them together.
                        if (srvList.Any(d => d.srvId == dvbAnalog.SRVId))
                        {
                            SRV srvRec = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == dvbAnalog.SRVId);
                            if (srvRec != null)
                            {
                                srvRec.major = dvbAnalog.DisplayNumber;
                                srvRec.progNum = dvbAnalog.ProgramNumber;
                                srvRec.srvName = dvbAnalog.ChannelName;
                                srvRec.minor = dvbAnalog.MinorNumber;
                                srvRec.hidden = Convert.ToBoolean(dvbAnalog.Hidden);
                                hotelEntities.Entry(srvRec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = srvRec.srvId;
                            }                            
                        }

                        // Only an existing country row is changed; none is added for a service
                        // that lacks one.
                        if (srvCNTRYList.Any(d => d.srvId == dvbAnalog.SRVId))
                        {
                            SRV_CNTRY rec = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == dvbAnalog.SRVId);
                            if (rec != null)
                            {
                                rec.cntryId = (long)dvbAnalog.Language;
                                hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Clears the cached genre rows of the service before the entry's genres
                        // are added back.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            IEnumerable<SRV_HOTEL_GENRE> recGenre = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recGenre);;
                            hotelEntities.SaveChanges();
                        }

                        if (dvbAnalog.GenreList != null && dvbAnalog.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in dvbAnalog.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRec = new SRV_HOTEL_GENRE
                                {
                                    srvId = serviceIDValue, htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRec);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Bank rows are rewritten from the mask for the updated service.
                        if (dvbAnalog.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, dvbAnalog.Favourites);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Saves cable digital channels (chType 4) following SaveDTV step for step, with chType 4
        /// on new channels.
        /// </summary>
        public override void SaveCDTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                List<TizenDVBDigital> dvbDigitalCollection = channelMapEntityColl.ConvertAll<TizenDVBDigital>(delegate(TizenChannelMapEntity b) { return (TizenDVBDigital)b; });

                foreach (TizenDVBDigital dvbDigital in dvbDigitalCollection)
                {
                    if (dvbDigital.ChannelName != null && dvbDigital.ChannelName.Trim() != string.Empty)
                    {
                        byte[] baSource = Encoding.Unicode.GetBytes(dvbDigital.ChannelName);
                        byte[] baDest = Encoding.Unicode.GetBytes(dvbDigital.ChannelName);
                        for (int i = 0; i < baSource.Length; i += 2)
                        {
                            baDest[i] = baSource[i + 1];
                            baDest[i + 1] = baSource[i];
                        }
                        string targetvalue = Encoding.Unicode.GetString(baDest);
                        dvbDigital.ChannelName = targetvalue.Trim('\0');
                    }
                }

                // Selects the chType 4 services that the incoming SRVIds are checked against.
                List<SRV> srvIdColl = (from srv in srvList
                                       join channels in channelList on srv.chId equals channels.chId
                                       where channels.chType == 4
                                       select srv).ToList();

                // A type-4 service is removed when no entry in the list carries its srvId.
                List<SRV> srvIdRemList = srvIdColl.Where(m => !dvbDigitalCollection.Any(d => d.SRVId == m.srvId)).ToList();

                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    IEnumerable<SRV_ISDB> isdbRecord = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ISDB.RemoveRange(isdbRecord);

                    IEnumerable<SRV_HOTEL_GENRE> genreRecord = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(genreRecord);

                    IEnumerable<SRV_FAV> favouriteRecord = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_FAV.RemoveRange(favouriteRecord);

                    IEnumerable<SRV_DVB_EXT> dvbExtRecord = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB_EXT.RemoveRange(dvbExtRecord);

                    IEnumerable<SRV_DVB> dvbRecord = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB.RemoveRange(dvbRecord);

                    IEnumerable<SRV_CNTRY> cntryRecord = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_CNTRY.RemoveRange(cntryRecord);

                    IEnumerable<SRV_BANK> bankRecord = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_BANK.RemoveRange(bankRecord);

                    IEnumerable<SRV_ATSC> atscRecord = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ATSC.RemoveRange(atscRecord);

                    IEnumerable<SRV_ANL> analoguRecord = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ANL.RemoveRange(analoguRecord);

                    IEnumerable<CHNL> chnlRec = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));

                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    foreach (CHNL record in chnlRec)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    hotelEntities.SaveChanges();
                }

                // Inserts or updates each entry, with the same split on zero ids as SaveDTV.
                foreach (TizenDVBDigital dvb in dvbDigitalCollection)
                {
                    if (dvb.ChannelId == 0 || dvb.SRVId == 0)
                    {
                        // Cable digital channel row: bandwidth, modulation and symbol rate come
                        // from the entity, dig is true, and frequency is scaled by 1000.
                        CHNL chnls = new CHNL
                        {
                            chType = 4, chNum = (long)dvb.PTC, freq = (long)(dvb.Frequency * 1000), band = dvb.Bandwidth,
                            mod = dvb.Modulation, sr = dvb.SymbolRate, srvProfile = 2, pol = -1, lna = false, dig = true, groupId = 0
                        };
                        hotelEntities.CHNLs.Add(chnls);
                        hotelEntities.SaveChanges();

                        long chIDValue = chnls.chId;

                        // Same service template as SaveDTV, plpId from PLPID included.
                        SRV srvRecord = new SRV
                        {
                            chId = chIDValue, major = (dvb.DisplayNumber == 0 ? dvb.ProgramNumber : dvb.DisplayNumber),
                            minor = dvb.MinorNumber, srvName = dvb.ChannelName, progNum = dvb.ProgramNumber, plpId = dvb.PLPID,
                            hidden = Convert.ToBoolean(dvb.Hidden), srvType = -1, tsid = 65535, vidEncType = -1, vidPid = 65535, pcr = 65535,
                            lockMode = false, mem = true, memBySI = true, elim = false, hideGuide = false, srv3d = false,
                            scrambled = false, scrmInPMT = false, numSel = true, cacheId = 0, resInfoType = -1,
                            resInfoWidth = -1, resInfoHeight = -1, resInfoFrNum = -1, resInfoFrDenom = false,
                            htlProgType = -1, modifiedByUser = false, caSrvType = 0, caDevType = -1, ipg = false, srcType = 0, isAtscUHD = 0
                        };

                        // The service is saved before its country and genre rows so that
                        // srvRecord.srvId is available to them.
                        hotelEntities.SRVs.Add(srvRecord);
                        hotelEntities.SaveChanges();

                        long srvIDValue = srvRecord.srvId;

                        // A Language of 255 skips the country row for the new service.
                        if (dvb.Language != 255)
                        {
                            SRV_CNTRY cntryRecord = new SRV_CNTRY
                            {
                                srvId = srvIDValue, cntryId = dvb.Language
                            };

                            hotelEntities.SRV_CNTRY.Add(cntryRecord);
                            hotelEntities.SaveChanges();
                        }

                        if (dvb.GenreList != null && dvb.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in dvb.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRecord = new SRV_HOTEL_GENRE
                                {
                                    srvId = srvIDValue, htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRecord);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (dvb.Favourites >= 0)
                        {
                            InsertReocrdInBank(srvIDValue, (byte)dvb.Favourites);
                        }
                    }
                    else
                    {
                        // Stays 0 unless the service row below is found and updated.
                        long serviceIDValue = 0;

                        if (channelList.Any(d => d.chId == dvb.ChannelId))
                        {
                            CHNL rec = hotelEntities.CHNLs.SingleOrDefault(d => d.chId == dvb.ChannelId);
                            if (rec != null)
                            {
                                rec.srvProfile = 2;
                                hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Copies major, minor, progNum, name and hidden; the channel's tuning
                        // fields stay as stored.
                        if (srvList.Any(d => d.srvId == dvb.SRVId))
                        {
                            SRV srvRec = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == dvb.SRVId);
                            if (srvRec != null)
                            {
                                srvRec.major = dvb.DisplayNumber;
                                srvRec.minor = dvb.MinorNumber;
                                srvRec.progNum = dvb.ProgramNumber;
                                srvRec.srvName = dvb.ChannelName;
                                srvRec.hidden = Convert.ToBoolean(dvb.Hidden);
                                hotelEntities.Entry(srvRec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = srvRec.srvId;
                            }                            
                        }

                        // Updates an existing country row only, writing Language as given.
                        if (srvCNTRYList.Any(d => d.srvId == dvb.SRVId))
                        {
                            SRV_CNTRY rec = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == dvb.SRVId);
                            if (rec != null)
                            {
                                rec.cntryId =  dvb.Language;
                                hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }                            
                        }

                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            IEnumerable<SRV_HOTEL_GENRE> recGenre = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recGenre);
                            hotelEntities.SaveChanges();
                        }

                        if (dvb.GenreList != null && dvb.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in dvb.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRec = new SRV_HOTEL_GENRE
                                {
                                    srvId = serviceIDValue,  htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRec);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (dvb.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte)dvb.Favourites);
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
        /// Saves satellite channels (chType 7) with the SaveDTV sequence, but builds channel rows
        /// from ChannelNum and stores no bandwidth or PLP id.
        /// </summary>
        public override void SaveSDTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                List<TizenDVBSatellite> dvbSatelliteCollection = channelMapEntityColl.ConvertAll<TizenDVBSatellite>(delegate(TizenChannelMapEntity b) { return (TizenDVBSatellite)b; });

                foreach (TizenDVBSatellite dvbSatellite in dvbSatelliteCollection)
                {
                    if (dvbSatellite.ChannelName != null && dvbSatellite.ChannelName.Trim() != string.Empty)
                    {
                        byte[] baSource = Encoding.Unicode.GetBytes(dvbSatellite.ChannelName);
                        byte[] baDest = Encoding.Unicode.GetBytes(dvbSatellite.ChannelName);
                        for (int i = 0; i < baSource.Length; i += 2)
                        {
                            baDest[i] = baSource[i + 1];
                            baDest[i + 1] = baSource[i];
                        }
                        string targetvalue = Encoding.Unicode.GetString(baDest);
                        dvbSatellite.ChannelName = targetvalue.Trim('\0');
                    }
                }

                // Selects the services on chType 7 channels for the stale comparison.
                List<SRV> srvIdColl = (from srv in srvList
                                       join channels in channelList on srv.chId equals channels.chId
                                       where channels.chType == 7
                                       select srv).ToList();

                List<SRV> srvIdRemList = srvIdColl.Where(m => !dvbSatelliteCollection.Any(d => d.SRVId == m.srvId)).ToList();

                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    IEnumerable<SRV_ISDB> isdbRecord = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ISDB.RemoveRange(isdbRecord);

                    IEnumerable<SRV_HOTEL_GENRE> genreRecord = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(genreRecord);

                    IEnumerable<SRV_FAV> favouriteRecord = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_FAV.RemoveRange(favouriteRecord);

                    IEnumerable<SRV_DVB_EXT> dvbExtRecord = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB_EXT.RemoveRange(dvbExtRecord);

                    IEnumerable<SRV_DVB> dvbRecord = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB.RemoveRange(dvbRecord);

                    IEnumerable<SRV_CNTRY> cntryRecord = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_CNTRY.RemoveRange(cntryRecord);

                    IEnumerable<SRV_BANK> bankRecord = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_BANK.RemoveRange(bankRecord);

                    IEnumerable<SRV_ATSC> atscRecord = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ATSC.RemoveRange(atscRecord);

                    IEnumerable<SRV_ANL> analoguRecord = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ANL.RemoveRange(analoguRecord);

                    IEnumerable<CHNL> chnlRec = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));

                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    foreach (CHNL record in chnlRec)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    hotelEntities.SaveChanges();
                }

                // Inserts or updates each satellite entry in list order.
                foreach (TizenDVBSatellite dvb in dvbSatelliteCollection)
                {
                    // An entry is new when either its ChannelId or its SRVId is 0.
                    if (dvb.ChannelId == 0 || dvb.SRVId == 0)
                    {
                        // Satellite channel numbers come from ChannelNum without a cast. band is
                        // fixed at -1 and dig is false, while Modulation and SymbolRate come from
                        // the entity.
                        CHNL chnls = new CHNL
                        {
                            chType = 7, chNum = dvb.ChannelNum, freq = (long)(dvb.Frequency * 1000), band = -1,
                            mod = dvb.Modulation, sr = dvb.SymbolRate, srvProfile = 2, pol = -1, lna = false, dig = false, groupId = 0
                        };
                        hotelEntities.CHNLs.Add(chnls);
                        hotelEntities.SaveChanges();

                        long chIDValue = chnls.chId;

                        // plpId is not set in this template, so it keeps whatever value the SRV
                        // class gives it by default.
                        SRV srvRecord = new SRV
                        {
                            chId = chIDValue, major = (dvb.DisplayNumber == 0 ? dvb.ProgramNumber : dvb.DisplayNumber),
                            minor = dvb.MinorNumber, srvName = dvb.ChannelName, progNum = dvb.ProgramNumber,
                            hidden = Convert.ToBoolean(dvb.Hidden), srvType = -1, tsid = 65535, vidEncType = -1, vidPid = 65535, pcr = 65535,
                            lockMode = false, mem = true, memBySI = true, elim = false, hideGuide = false, srv3d = false, scrambled = false,
                            scrmInPMT = false, numSel = true, cacheId = 0, resInfoType = -1, resInfoWidth = -1, resInfoHeight = -1,
                            resInfoFrNum = -1, resInfoFrDenom = false, htlProgType = -1, modifiedByUser = false, caSrvType = 0, caDevType = -1,
                            ipg = false, srcType = 0, isAtscUHD = 0
                        };

                        hotelEntities.SRVs.Add(srvRecord);
                        hotelEntities.SaveChanges();

                        long srvIDValue = srvRecord.srvId;

                        if (dvb.Language != 255)
                        {
                            SRV_CNTRY cntryRecord = new SRV_CNTRY
                            {
                                srvId = srvIDValue, cntryId = dvb.Language
                            };

                            hotelEntities.SRV_CNTRY.Add(cntryRecord);
                            hotelEntities.SaveChanges();
                        }

                        if (dvb.GenreList != null && dvb.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in dvb.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRecord = new SRV_HOTEL_GENRE
                                {
                                    srvId = srvIDValue,  htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRecord);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (dvb.Favourites >= 0)
                        {
                            InsertReocrdInBank(srvIDValue, (byte)dvb.Favourites);
                        }
                    }
                    else
                    {
                        // Stays 0 unless the service row below is found and updated.
                        long serviceIDValue = 0;

                        if (channelList.Any(d => d.chId == dvb.ChannelId))
                        {
                            CHNL rec = hotelEntities.CHNLs.SingleOrDefault(d => d.chId == dvb.ChannelId);
                            if (rec != null)
                            {
                                rec.srvProfile = 2;
                                hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Updates major, progNum, name, minor and hidden on the stored service;
                        // satellite tuning data is not touched.
                        if (srvList.Any(d => d.srvId == dvb.SRVId))
                        {
                            SRV srvRec = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == dvb.SRVId);
                            if (srvRec != null)
                            {
                                srvRec.major = dvb.DisplayNumber;
                                srvRec.progNum = dvb.ProgramNumber;
                                srvRec.srvName = dvb.ChannelName;
                                srvRec.minor = dvb.MinorNumber;
                                srvRec.hidden = Convert.ToBoolean(dvb.Hidden);
                                hotelEntities.Entry(srvRec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = srvRec.srvId;
                            }                            
                        }

                        if (srvCNTRYList.Any(d => d.srvId == dvb.SRVId))
                        {
                            SRV_CNTRY rec = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == dvb.SRVId);
                            if (rec != null)
                            {
                                rec.cntryId =  dvb.Language;
                                hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }                            
                        }

                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            IEnumerable<SRV_HOTEL_GENRE> recGenre = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recGenre);
                            hotelEntities.SaveChanges();
                        }

                        if (dvb.GenreList != null && dvb.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in dvb.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRec = new SRV_HOTEL_GENRE
                                {
                                    srvId = serviceIDValue, 
                                    htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRec);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Rewrites the service's bank rows from the entry's favourites mask.
                        if (dvb.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte)dvb.Favourites);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Saves IPTV channels (chType 10). Besides the steps shared with the other Save methods,
        /// it keeps one SRV_HOTEL_IPTV row per service holding the stream address and, depending on
        /// DRM, the port. It also writes the channel id back to each processed entry's
        /// IPGChannelId.
        /// </summary>
        public override void SaveIPTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                List<TizenDVBIPTV> iPTVCollection = channelMapEntityColl.ConvertAll<TizenDVBIPTV>(delegate(TizenChannelMapEntity b) { return (TizenDVBIPTV)b; });

                foreach (TizenDVBIPTV iptv in iPTVCollection)
                {
                    if (iptv.ChannelName != null && iptv.ChannelName.Trim() != string.Empty)
                    {
                        byte[] baSource = Encoding.Unicode.GetBytes(iptv.ChannelName);
                        byte[] baDest = Encoding.Unicode.GetBytes(iptv.ChannelName);
                        for (int i = 0; i < baSource.Length; i += 2)
                        {
                            baDest[i] = baSource[i + 1];
                            baDest[i + 1] = baSource[i];
                        }
                        string targetvalue = Encoding.Unicode.GetString(baDest);
                        iptv.ChannelName = targetvalue.Trim('\0');
                    }
                }

                // Selects the chType 10 services to check for stale entries.
                List<SRV> srvIdColl = (from srv in srvList
                                       join channels in channelList on srv.chId equals channels.chId
                                       where channels.chType == 10
                                       select srv).ToList();

                // A stored IPTV service is stale when no incoming entry carries its srvId.
                List<SRV> srvIdRemList = srvIdColl.Where(m => !iPTVCollection.Any(d => d.SRVId == m.srvId)).ToList();

                #region Remove All Stale Records

                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    IEnumerable<SRV_ISDB> isdbRecord = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ISDB.RemoveRange(isdbRecord);

                    IEnumerable<SRV_HOTEL_GENRE> genreRecord = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(genreRecord);

                    IEnumerable<SRV_FAV> favouriteRecord = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_FAV.RemoveRange(favouriteRecord);

                    IEnumerable<SRV_DVB_EXT> dvbExtRecord = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB_EXT.RemoveRange(dvbExtRecord);

                    IEnumerable<SRV_DVB> dvbRecord = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB.RemoveRange(dvbRecord);

                    IEnumerable<SRV_CNTRY> cntryRecord = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_CNTRY.RemoveRange(cntryRecord);

                    IEnumerable<SRV_BANK> bankRecord = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_BANK.RemoveRange(bankRecord);

                    IEnumerable<SRV_ATSC> atscRecord = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ATSC.RemoveRange(atscRecord);

                    IEnumerable<SRV_ANL> analoguRecord = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ANL.RemoveRange(analoguRecord);

                    // Of the kinds saved here, only IPTV also clears SRV_HOTEL_IPTV rows during
                    // stale removal, so the address rows go with their services.
                    IEnumerable<SRV_HOTEL_IPTV> iptvRecord = srvIPTVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_HOTEL_IPTV.RemoveRange(iptvRecord);

                    IEnumerable<CHNL> chnlRec = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));

                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    foreach (CHNL record in chnlRec)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    hotelEntities.SaveChanges();
                }

                #endregion

                // Inserts or updates each IPTV entry in list order.
                foreach (TizenDVBIPTV iptvChannels in iPTVCollection)
                {
                    // An entry is new when either id is 0.
                    if (iptvChannels.ChannelId == 0 || iptvChannels.SRVId == 0)
                    {
                        // IPTV channels store PTC and Modulation but no frequency; sr 65535, band
                        // -1 and dig true are fixed.
                        CHNL chnls = new CHNL
                        {
                            chType = 10, chNum = (long)iptvChannels.PTC, mod = iptvChannels.Modulation, srvProfile = 2,
                            band = -1, sr = 65535, pol = -1, lna = false, dig = true, groupId = 0
                        };

                        hotelEntities.CHNLs.Add(chnls);
                        hotelEntities.SaveChanges();

                        long chIDValue = chnls.chId;
                        // Writes the new channel id onto the caller's entry, so after the save the
                        // caller can read which channel was created for it.
                        iptvChannels.IPGChannelId = chnls.chId;

                        // major and minor come from DisplayNumber1 and DisplayNumber2, with no
                        // fallback to ProgramNumber. srvType is taken from ServiceType, and ipg
                        // from ProgramGuide, where any nonzero value becomes true.
                        SRV srvRecord = new SRV
                        {
                            chId = chIDValue, major = iptvChannels.DisplayNumber1, minor = iptvChannels.DisplayNumber2,
                            srvName = iptvChannels.ChannelName, srvType = iptvChannels.ServiceType, progNum = iptvChannels.ProgramNumber,
                            hidden = Convert.ToBoolean(iptvChannels.Hidden), ipg = Convert.ToBoolean(iptvChannels.ProgramGuide), tsid = 65535,
                            vidEncType = -1, vidPid = 65535, pcr = 65535, lockMode = false, mem = true, memBySI = true, elim = false,
                            hideGuide = false, srv3d = false, scrambled = false, scrmInPMT = false, numSel = true, plpId = 65535, cacheId = 0,
                            resInfoType = -1, resInfoWidth = -1, resInfoHeight = -1, resInfoFrNum = -1, resInfoFrDenom = false, htlProgType = -1,
                            modifiedByUser = false, caSrvType = 0, caDevType = -1, srcType = 0, isAtscUHD = 0
                        };
                        hotelEntities.SRVs.Add(srvRecord);
                        // The service must be saved before its country, genre and address rows so
                        // that srvRecord.srvId is filled in.
                        hotelEntities.SaveChanges();

                        long srvIDValue = srvRecord.srvId;

                        // A Language of 255 skips the country row for the new IPTV service.
                        if (iptvChannels.Language != 255)
                        {
                            SRV_CNTRY cntryRecord = new SRV_CNTRY
                            {
                                srvId = srvIDValue, cntryId = (long)iptvChannels.Language
                            };

                            hotelEntities.SRV_CNTRY.Add(cntryRecord);
                            hotelEntities.SaveChanges();
                        }

                        if (iptvChannels.GenreList != null && iptvChannels.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in iptvChannels.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRecord = new SRV_HOTEL_GENRE
                                {
                                    srvId = srvIDValue, 
                                    htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRecord);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // DRM 1 stores IPPort as the port; any other DRM value stores an empty
                        // port, which GetIPTV later reads as DRM 0. For example, DRM 1 with IPPort
                        // "5000" writes htlPort "5000", while DRM 0 writes "" whatever IPPort
                        // holds.
                        SRV_HOTEL_IPTV iptvRecord = new SRV_HOTEL_IPTV();
                        if (iptvChannels.DRM == 1)
                            iptvRecord = new SRV_HOTEL_IPTV { srvId = srvIDValue, htlIp = iptvChannels.Url, htlPort = iptvChannels.IPPort.ToString() };
                        else
                            iptvRecord = new SRV_HOTEL_IPTV { srvId = srvIDValue, htlIp = iptvChannels.Url, htlPort = string.Empty };
                        hotelEntities.SRV_HOTEL_IPTV.Add(iptvRecord);
                        hotelEntities.SaveChanges();                        

                        if (iptvChannels.Favourites >= 0)
                        {
                            InsertReocrdInBank(srvIDValue, (byte)iptvChannels.Favourites);
                        }
                    }
                    else
                    {
                        // Stays 0 unless the service row below is found and updated.
                        long serviceIDValue = 0;

                        if (channelList.Any(d => d.chId == iptvChannels.ChannelId))
                        {
                            CHNL rec = hotelEntities.CHNLs.SingleOrDefault(d => d.chId == iptvChannels.ChannelId);
                            if (rec != null)
                            {
                                // The channel is rewritten only when its stored chNum differs from
                                // PTC, and then srvProfile is also set to 2; an unchanged number
                                // leaves the row untouched. PTC must have a value here, because
                                // .Value throws InvalidOperationException on null.
                                if (rec.chNum != iptvChannels.PTC.Value)
                                {
                                    rec.chNum = (long)iptvChannels.PTC;
                                    rec.srvProfile = 2;
                                    hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                    hotelEntities.SaveChanges();
                                }
                            }
                        }

                        if (srvList.Any(d => d.srvId == iptvChannels.SRVId))
                        {
                            // For an existing service, IPGChannelId is the entry's own ChannelId,
                            // set before the row is looked up.
                            iptvChannels.IPGChannelId = iptvChannels.ChannelId;
                            SRV srvRec = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == iptvChannels.SRVId);
                            if (srvRec != null)
                            {
                                // Besides numbering, name and hidden, the IPTV update also copies
                                // srvType and ipg, which the other kinds leave alone.
                                srvRec.major = iptvChannels.DisplayNumber1;
                                srvRec.minor = iptvChannels.DisplayNumber2;
                                srvRec.srvName = iptvChannels.ChannelName;
                                srvRec.progNum = iptvChannels.ProgramNumber;
                                srvRec.srvType = iptvChannels.ServiceType;
                                srvRec.hidden =  Convert.ToBoolean(iptvChannels.Hidden);
                                srvRec.ipg = Convert.ToBoolean(iptvChannels.ProgramGuide);
                                hotelEntities.Entry(srvRec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();

                                serviceIDValue = srvRec.srvId; 
                            }                            
                        }

                        // Updates an existing country row only, writing Language as given.
                        if (srvCNTRYList.Any(d => d.srvId == iptvChannels.SRVId))
                        {
                            SRV_CNTRY rec = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == iptvChannels.SRVId);
                            if (rec != null)
                            {
                                rec.cntryId = (long)iptvChannels.Language;
                                hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }                            
                        }

                        // Only an existing SRV_HOTEL_IPTV row is updated with Url and the
                        // DRM-dependent port; a service without one gets no address row on this
                        // path.
                        if (srvIPTVList.Any(d => d.srvId == iptvChannels.SRVId))
                        {
                            SRV_HOTEL_IPTV iptvUrl = hotelEntities.SRV_HOTEL_IPTV.SingleOrDefault(d => d.srvId == iptvChannels.SRVId);
                            if (iptvUrl != null)
                            {
                                iptvUrl.htlIp = iptvChannels.Url;
                                if (iptvChannels.DRM == 1)
                                    iptvUrl.htlPort = iptvChannels.IPPort.ToString();
                                else
                                    iptvUrl.htlPort = string.Empty;
                                hotelEntities.Entry(iptvUrl).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Replaces the service's genres: cached rows are removed first, then the
                        // entry's ids are added.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            IEnumerable<SRV_HOTEL_GENRE> recGenre = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recGenre);
                            hotelEntities.SaveChanges();
                        }

                        if (iptvChannels.GenreList != null && iptvChannels.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in iptvChannels.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRec = new SRV_HOTEL_GENRE
                                {
                                    srvId = serviceIDValue, 
                                    htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRec);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Rewrites bank membership for the updated IPTV service.
                        if (iptvChannels.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte) iptvChannels.Favourites);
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
        /// The body is empty, so nothing is stored for this kind, matching GetAirExternal's empty
        /// result.
        /// </summary>
        public override void SaveAirExternal(List<TizenChannelMapEntity> channelMapEntityColl)
        {
        }

        /// <summary>
        /// Saves cable external channels (chType 11). New entries get a channel whose number is the
        /// display number and no tuning data. Existing entries update only the service, country,
        /// genre and bank rows, never the channel.
        /// </summary>
        public override void SaveCableExternal(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                List<TizenDVBExternal> atvCollection = channelMapEntityColl.ConvertAll<TizenDVBExternal>(delegate(TizenChannelMapEntity b) { return (TizenDVBExternal)b; });
                foreach (TizenDVBExternal channel in atvCollection)
                {
                    if (channel.ChannelName != null && channel.ChannelName.Trim() != string.Empty)
                    {
                        byte[] baSource = Encoding.Unicode.GetBytes(channel.ChannelName);
                        byte[] baDest = Encoding.Unicode.GetBytes(channel.ChannelName);
                        for (int i = 0; i < baSource.Length; i += 2)
                        {
                            baDest[i] = baSource[i + 1];
                            baDest[i + 1] = baSource[i];
                        }
                        string targetvalue = Encoding.Unicode.GetString(baDest);
                        channel.ChannelName = targetvalue.Trim('\0');
                    }
                }

                // Selects the chType 11 services that the incoming SRVIds are checked against.
                List<SRV> srvIdColl = (from srv in srvList
                                       join channels in channelList on srv.chId equals channels.chId
                                       where channels.chType == 11
                                       select srv).ToList();

                // A type-11 service is removed when no incoming entry carries its srvId.
                List<SRV> srvIdRemList = srvIdColl.Where(m => !atvCollection.Any(d => d.SRVId == m.srvId)).ToList();

                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    IEnumerable<SRV_ISDB> isdbRecord = srvISDBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ISDB.RemoveRange(isdbRecord);

                    IEnumerable<SRV_HOTEL_GENRE> genreRecord = genreList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(genreRecord);

                    IEnumerable<SRV_FAV> favouriteRecord = srvFAVList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_FAV.RemoveRange(favouriteRecord);

                    IEnumerable<SRV_DVB_EXT> dvbExtRecord = srvDVBExtList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB_EXT.RemoveRange(dvbExtRecord);

                    IEnumerable<SRV_DVB> dvbRecord = srvDVBList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_DVB.RemoveRange(dvbRecord);

                    IEnumerable<SRV_CNTRY> cntryRecord = srvCNTRYList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_CNTRY.RemoveRange(cntryRecord);

                    IEnumerable<SRV_BANK> bankRecord = srvBankList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_BANK.RemoveRange(bankRecord);

                    IEnumerable<SRV_ATSC> atscRecord = srvATSClList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ATSC.RemoveRange(atscRecord);

                    IEnumerable<SRV_ANL> analoguRecord = srvAnlList.Where(m => srvIdRemList.Any(d => d.srvId == m.srvId));
                    hotelEntities.SRV_ANL.RemoveRange(analoguRecord);

                    IEnumerable<CHNL> chnlRec = channelList.Where(m => srvIdRemList.Any(d => d.chId == m.chId));

                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();

                    foreach (CHNL record in chnlRec)
                    {
                        if (!hotelEntities.SRVs.Any(d => d.chId == record.chId))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    hotelEntities.SaveChanges();
                }

                // Inserts or updates each external entry in list order.
                foreach (TizenDVBExternal atscExt in atvCollection)
                {
                    // An entry is new when either id is 0.
                    if (atscExt.ChannelId == 0 || atscExt.SRVId == 0)
                    {
                        // External channels have no frequency, modulation or bandwidth, so these
                        // are -1. chNum is DisplayNumber, and groupId is 65535 rather than the 0
                        // the other kinds use.
                        CHNL chnls = new CHNL
                        {
                            chType = 11, chNum = (long)atscExt.DisplayNumber, srvProfile = 2, freq = -1,
                            band = -1, mod = -1, sr = 65535, pol = -1, lna = false, dig = false, groupId = 65535
                        };
                        hotelEntities.CHNLs.Add(chnls);
                        hotelEntities.SaveChanges();

                        long chIDValue = chnls.chId;

                        // progNum repeats DisplayNumber, and srcType parses Source with
                        // Convert.ToInt16. A null Source gives 0, while non-numeric text throws
                        // FormatException, which ends the save after the channel row has already
                        // been written.
                        SRV srvRecord = new SRV
                        {
                            chId = chIDValue,
                            major = atscExt.DisplayNumber, minor = atscExt.MinorNumber, progNum = atscExt.DisplayNumber,
                            srvType = -1, srvName = atscExt.ChannelName,
                            srcType = Convert.ToInt16(atscExt.Source),
                            hidden = Convert.ToBoolean(atscExt.Hidden), tsid = 65535, vidEncType = -1, vidPid = 65535, pcr = 65535,
                            lockMode = false, mem = true, memBySI = true, elim = false, hideGuide = false, srv3d = false, scrambled = false,
                            scrmInPMT = false, numSel = true, plpId = 65535, cacheId = 0, resInfoType = -1, resInfoWidth = -1, resInfoHeight = -1,
                            resInfoFrNum = -1, resInfoFrDenom = false, htlProgType = -1, modifiedByUser = false, caSrvType = 0, caDevType = -1,
                            ipg = false, isAtscUHD = 0
                        };

                        hotelEntities.SRVs.Add(srvRecord);
                        hotelEntities.SaveChanges();

                        // The assigned service key feeds the country, genre and bank rows below.
                        long srvIDValue = srvRecord.srvId;

                        // A Language of 255 skips the country row for the new external service.
                        if (atscExt.Language != 255)
                        {
                            SRV_CNTRY cntryRecord = new SRV_CNTRY
                            {
                                srvId = srvIDValue, cntryId = (long)atscExt.Language
                            };

                            hotelEntities.SRV_CNTRY.Add(cntryRecord);
                            hotelEntities.SaveChanges();
                        }

                        if (atscExt.GenreList != null && atscExt.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in atscExt.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRecord = new SRV_HOTEL_GENRE
                                {
                                    srvId = srvIDValue, htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRecord);
                                hotelEntities.SaveChanges();
                            }
                        }

                        if (atscExt.Favourites >= 0)
                        {
                            InsertReocrdInBank(srvIDValue, (byte)atscExt.Favourites);
                        }
                    }
                    else
                    {
                        // Existing external entries skip the channel step entirely, so a changed
                        // DisplayNumber updates major and progNum but not the channel's chNum.
                        long serviceIDValue = 0;

                        if (srvList.Any(d => d.srvId == atscExt.SRVId))
                        {
                            SRV srvRec = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscExt.SRVId);
                            if (srvRec != null)
                            {
                                srvRec.major = atscExt.DisplayNumber;
                                // progNum follows DisplayNumber on update, as it does on insert.
                                srvRec.progNum = atscExt.DisplayNumber;
                                srvRec.srvName = atscExt.ChannelName;
                                srvRec.minor = atscExt.MinorNumber;
                                srvRec.hidden = Convert.ToBoolean(atscExt.Hidden);
                                hotelEntities.Entry(srvRec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                                serviceIDValue = srvRec.srvId;
                            }
                        }

                        // Updates an existing country row only, writing Language as given.
                        if (srvCNTRYList.Any(d => d.srvId == atscExt.SRVId))
                        {
                            SRV_CNTRY rec = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscExt.SRVId);
                            if (rec != null)
                            {
                                rec.cntryId = (long)atscExt.Language;
                                hotelEntities.Entry(rec).State = System.Data.Entity.EntityState.Modified;
                                hotelEntities.SaveChanges();
                            }                            
                        }

                        // Removes the cached genre rows of the service before the entry's genres
                        // are added back.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            IEnumerable<SRV_HOTEL_GENRE> recGenre = genreList.Where(m => m.srvId == serviceIDValue);
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recGenre);
                            hotelEntities.SaveChanges();
                        }

                        if (atscExt.GenreList != null && atscExt.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int id in atscExt.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE genreRec = new SRV_HOTEL_GENRE
                                {
                                    srvId = serviceIDValue, htGnrId = id
                                };
                                hotelEntities.SRV_HOTEL_GENRE.Add(genreRec);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Rewrites bank rows from the mask; GetCableExternal does not fill this
                        // mask, so the value is whatever the caller put on the entry.
                        if (atscExt.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte)atscExt.Favourites);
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
        /// Rewrites the favourite-bank rows of one service from a bit mask: bit value 1 is bank 1,
        /// 2 is bank 2 and 4 is bank 3, the reverse of GetFavouriteValue. Existing rows found in
        /// srvBankList are deleted first, then the new ones are added.
        /// </summary>
        private void InsertReocrdInBank(long serviceId, byte favourites)
        {
            try
            {
                // favValue holds the same byte as favourites; the switch below works on it.
                byte favValue = (byte)favourites;

                // Old bank rows are looked up in the base class's srvBankList, so only rows
                // present in that list are removed.
                if (srvBankList.Any(m => m.srvId == serviceId))
                {
                    IEnumerable<SRV_BANK> bankRec = srvBankList.Where(m => m.srvId == serviceId);
                    hotelEntities.SRV_BANK.RemoveRange(bankRec);
                    hotelEntities.SaveChanges();
                }

                // A mask of 0 stops after the removal, leaving the service in no bank.
                if (favourites != 0)
                {
                    switch (favValue)
                    {
                        // Masks 1 and 2 each name one bank whose id equals the mask: 1 gives bank
                        // 1 and 2 gives bank 2.
                        case 1:
                        case 2:
                            SRV_BANK bankRec1 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = favValue
                            };
                            hotelEntities.SRV_BANK.Add(bankRec1);
                            hotelEntities.SaveChanges();
                            break;
                        // Mask 3 is banks 1 and 2; both rows are queued and saved by one
                        // SaveChanges.
                        case 3:
                            SRV_BANK bankRec2 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = 1
                            };
                            hotelEntities.SRV_BANK.Add(bankRec2);
                            bankRec2 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = 2
                            };
                            hotelEntities.SRV_BANK.Add(bankRec2);
                            hotelEntities.SaveChanges();
                            break;
                        // Mask 4 is bank 3 alone.
                        case 4:
                            SRV_BANK bankRec3 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = 3
                            };
                            hotelEntities.SRV_BANK.Add(bankRec3);
                            hotelEntities.SaveChanges();
                            break;
                        // Mask 5 (4 + 1) is banks 1 and 3.
                        case 5:
                            SRV_BANK bankRec4 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = 1
                            };
                            hotelEntities.SRV_BANK.Add(bankRec4);
                            bankRec4 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = 3
                            };
                            hotelEntities.SRV_BANK.Add(bankRec4);
                            hotelEntities.SaveChanges();
                            break;
                        // Mask 6 (4 + 2) is banks 2 and 3.
                        case 6:
                            SRV_BANK bankRec5 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = 2
                            };
                            hotelEntities.SRV_BANK.Add(bankRec5);
                            bankRec5 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = 3
                            };
                            hotelEntities.SRV_BANK.Add(bankRec5);
                            hotelEntities.SaveChanges();
                            break;
                        // Mask 7 sets all three bits, so the service is added to banks 1, 2 and 3.
                        case 7:
                            SRV_BANK bankRec6 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = 1
                            };
                            hotelEntities.SRV_BANK.Add(bankRec6);
                            bankRec6 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = 2
                            };
                            hotelEntities.SRV_BANK.Add(bankRec6);
                            bankRec6 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = 3
                            };
                            hotelEntities.SRV_BANK.Add(bankRec6);
                            hotelEntities.SaveChanges();
                            break;
                        // Values of 8 and above are stored as the bank id directly, one row with
                        // bankId equal to the mask; for example, 9 stores bank 9.
                        default:
                            SRV_BANK bankRec7 = new SRV_BANK
                            {
                                srvId = serviceId, bankId = favValue
                            };
                            hotelEntities.SRV_BANK.Add(bankRec7);
                            hotelEntities.SaveChanges();
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Folds a service's bank ids into the favourites mask returned by the Get methods: bank 1
        /// sets 1, bank 2 sets 2 and every other id sets 4. Duplicate ids set the same bit once,
        /// and an empty list gives 0.
        /// </summary>
        private int GetFavouriteValue(List<long> lstBank)
        {
            int favValue = 0;
            try
            {
                int bank1 = 0;
                int bank2 = 0;
                int bank3 = 0;

                foreach (long val in lstBank)
                {
                    // Any id other than 1 or 2 counts as the third bank, so ids 3 and 9 both set
                    // the 4 bit.
                    if (val == 1)
                        bank1 = 1;
                    else if (val == 2)
                        bank2 = 1;
                    else
                        bank3 = 1;
                }
                // For example, banks [2, 1, 3] give 1 + 1*2 + 1*4 = 7, banks [3] give 4 and banks
                // [1, 1] give 1.
                favValue = bank1 + bank2 * 2 + bank3 * 4;
            }
            catch
            {

            }
            // Returns 0 for an empty list, and also for a null list, because the empty catch above
            // absorbs the exception thrown by the loop.
            return favValue;
        }
    }
}
