/*
 * Reads and writes the hotel channel map through an Entity Framework context. The populated Get
 * methods join channel rows to their service rows for one chType value and build TizenATSC*
 * entities that carry genre, country and favourite-bank data. The non-empty Save methods make the
 * database match an incoming list for one chType. They first delete services that are missing from
 * the list, along with their dependent rows, and then insert or update one item at a time. Channel
 * names are byte-swapped per UTF-16 code unit on both read and save, so the two directions undo
 * each other. GetFavouriteValue and InsertReocrdInBank convert between bank rows and a small
 * favourites bitmask.
 */
using HotelBackend.Tizen.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Web;

namespace HotelBackend.Tizen.BLL.DataObject
{
    /// <summary>
    /// Overrides the channel-category hooks of AbstractDataObject. The collections it reads
    /// (channelList, srvList, genreList, srvCNTRYList, srvBankList, srvIPTVList and the others) and
    /// the hotelEntities context are not declared here, so they are inherited. Lookups go through
    /// those collections in memory, and direct queries against hotelEntities are used only to fetch
    /// rows for update or to check for services that remain.
    /// </summary>
    public class HotelATSCDataObject : AbstractDataObject
    {
        /// <summary>
        /// Hands conn unchanged to the base constructor. This class declares no fields of its own,
        /// so all state it touches comes from the base class.
        /// </summary>
        public HotelATSCDataObject(string conn) : base(conn)
        {
        }

        /// <summary>
        /// Returns one TizenATSCAnalog per service on a channel with chType 1, typed as
        /// TizenChannelMapEntity. The join pairs channelList and srvList on chId. A channel with
        /// two services therefore yields two entries, and a channel with no service yields none. An
        /// empty source gives an empty list rather than null.
        /// </summary>
        public override List<TizenChannelMapEntity> GetATV()
        {
            // Only a starting value. It is replaced by the ConvertAll result before the method
            // returns.
            List<TizenChannelMapEntity> CHENTITYCollection = new List<TizenChannelMapEntity>();

            // For each joined pair, DisplayNumber and MinorNumber come from the service's major
            // and minor, and PTC comes from the channel's chNum. Genre is always 0, while
            // GenreList collects every htGnrId linked to the service. Language is the first linked
            // cntryId, or 0 when the service has no country row. Hidden is the bool column turned
            // into 1 or 0 by Convert.ToByte.
            List<TizenATSCAnalog> analogCollect = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 1)
                       select new TizenATSCAnalog
                       {
                           ChannelId = a.channels.chId,
                           SRVId = a.srv.srvId,
                           ChannelName = a.srv.srvName,
                           DisplayNumber = a.srv.major,
                           MinorNumber = a.srv.minor,
                           PTC =a.channels.chNum,
                           Hidden = Convert.ToByte(a.srv.hidden),
                           Genre =  0,
                           GenreList = new Genre { GenreCollection = (from coun in genreList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.htGnrId)).ToList() },
                           Language = (from coun in srvCNTRYList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                       }).ToList<TizenATSCAnalog>();
            // Edits each built entity in place. ConvertAll below keeps the same objects, so these
            // edits show up in the returned list.
            foreach (TizenATSCAnalog analog in analogCollect)
            {
                // Null names and names that are empty or all whitespace are left exactly as
                // stored. Every other name goes through the byte swap.
                if(analog.ChannelName != null && analog.ChannelName.Trim() != string.Empty)
                {
                    // tmp and result start as two identical UTF-16 little-endian byte arrays, two
                    // bytes per code unit. result is overwritten from tmp, so tmp must be a
                    // separate copy or the swap would read bytes it had already changed.
                    byte[] tmp = Encoding.Unicode.GetBytes(analog.ChannelName);
                    byte[] result = Encoding.Unicode.GetBytes(analog.ChannelName);

                    // Swaps the two bytes of every code unit. The array length is always even, so
                    // j + 1 stays in range. Example: 'A' is U+0041 with bytes 41 00. After the
                    // swap the bytes are 00 41, which decode as U+4100. Swapping U+4100 again
                    // gives back 'A', which is why the Save methods run the same loop before
                    // writing.
                    for (int j = 0; j < tmp.Length; j += 2)
                    {
                        result[j] = tmp[j + 1];
                        result[j + 1] = tmp[j];
                    }
                    // Decodes the swapped bytes and removes U+0000 characters from both ends only.
                    // A code unit whose two bytes are both zero is the only one that decodes to
                    // U+0000 after the swap.
                    string text = Encoding.Unicode.GetString(result);
                    analog.ChannelName=text.Trim(new char[] { '\0' });
                }
                // Every bankId linked to this service in srvBankList. Order and repeats do not
                // affect the value GetFavouriteValue derives from it.
                List<long> lstBank = (from banks in srvBankList
                                      where banks.srvId == analog.SRVId
                                      select (banks.bankId)).ToList();

                // With no bank rows, Favourites keeps the value the new entity started with.
                // Otherwise it gets the bitmask cast to byte. For example, banks 1 and 3 give 5.
                if (lstBank != null && lstBank.Count > 0)
                    analog.Favourites = (byte)GetFavouriteValue(lstBank);                
            }

            // The identity lambda only changes the list's element type. The returned list holds
            // the same analog objects, seen as their base type.
            CHENTITYCollection = analogCollect.ConvertAll(new Converter<TizenATSCAnalog, TizenChannelMapEntity>(d => d));

            return CHENTITYCollection;
        }

        /// <summary>
        /// The chType 2 counterpart of GetATV, building TizenATSCDigital. These entities also carry
        /// program number, modulation and transport stream id. DisplayNumber2 and MinorNumber both
        /// receive the service's minor number.
        /// </summary>
        public override List<TizenChannelMapEntity> GetDTV()
        {
            List<TizenChannelMapEntity> CHENTITYCollection = new List<TizenChannelMapEntity>();


            
            // TSId becomes 0 when the tsid column is null. ProgramNumber comes from progNum and
            // Modulation from the channel's mod. GenreList and Language are filled as in GetATV,
            // so a service with no country row gets Language 0.
            List<TizenATSCDigital> digitalCollect = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 2)
                       select new TizenATSCDigital
                       {
                           ChannelId = a.channels.chId,
                           SRVId = a.srv.srvId,
                           ChannelName = a.srv.srvName,
                           DisplayNumber1 = a.srv.major,
                           DisplayNumber2 = a.srv.minor,
                           MinorNumber = a.srv.minor,
                           ProgramNumber = a.srv.progNum,
                           PTC = a.channels.chNum,
                           Modulation = a.channels.mod,
                           Hidden = Convert.ToByte(a.srv.hidden),
                           Genre = 0,
                           TSId = (a.srv.tsid == null) ? 0 : a.srv.tsid,
                           GenreList = new Genre { GenreCollection = (from coun in genreList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.htGnrId)).ToList() },
                           Language = (from coun in srvCNTRYList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                       }).ToList<TizenATSCDigital>();
            // Post-processes each digital entity in place: the name swap first, then favourites
            // from the bank rows.
            foreach (TizenATSCDigital digital in digitalCollect)
            {
                if(digital.ChannelName !=null && digital.ChannelName.Trim() !=string.Empty)
                {
                    // Two equal copies of the UTF-16 bytes. result is rewritten pair by pair from
                    // the untouched tmp.
                    byte[] tmp = Encoding.Unicode.GetBytes(digital.ChannelName);
                    byte[] result = Encoding.Unicode.GetBytes(digital.ChannelName);

                    // Reverses the byte order inside each code unit, so the same step applied
                    // twice leaves a name unchanged.
                    for (int j = 0; j < tmp.Length; j += 2)
                    {
                        result[j] = tmp[j + 1];
                        result[j + 1] = tmp[j];
                    }
                    // Drops only U+0000 characters at the ends. Any that appear in the middle
                    // stay.
                    string text = Encoding.Unicode.GetString(result);
                    digital.ChannelName = text.Trim(new char[] { '\0' });
                }

                // Bank ids of this digital service, taken from the loaded srvBankList.
                List<long> lstBank = (from banks in srvBankList
                                      where banks.srvId == digital.SRVId
                                      select (banks.bankId)).ToList();

                // The int from GetFavouriteValue is assigned without the byte cast the analog
                // methods use. When the service has no bank rows, Favourites is left untouched.
                if (lstBank != null && lstBank.Count > 0)
                    digital.Favourites =GetFavouriteValue(lstBank);
            }

            // Same objects returned as TizenChannelMapEntity, in the order the query produced
            // them.
            CHENTITYCollection = digitalCollect.ConvertAll(new Converter<TizenATSCDigital, TizenChannelMapEntity>(d => d));

            return CHENTITYCollection;
        }

        /// <summary>
        /// Builds TizenATSCAnalog entries for chType 3 with the same fields, name swap and
        /// favourites step as GetATV. Only the channel type in the filter differs.
        /// </summary>
        public override List<TizenChannelMapEntity> GetCATV()
        {
            List<TizenChannelMapEntity> CHENTITYCollection = new List<TizenChannelMapEntity>();

            // Joins channels to services and keeps chType 3 pairs. As in GetATV, Genre is fixed at
            // 0, and a missing country row gives Language 0.
            List<TizenATSCAnalog> analogCollect = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 3)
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
                           GenreList = new Genre { GenreCollection = (from coun in genreList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.htGnrId)).ToList() },
                           Language = (from coun in srvCNTRYList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                       }).ToList<TizenATSCAnalog>();

            // Fixes the name and the favourites of each analog entity before it is upcast.
            foreach (TizenATSCAnalog analog in analogCollect)
            {
                if(analog.ChannelName !=null && analog.ChannelName.Trim() !=string.Empty)
                {
                    // result is written over in place, so tmp keeps the original bytes for the
                    // reads in the loop.
                    byte[] tmp = Encoding.Unicode.GetBytes(analog.ChannelName);
                    byte[] result = Encoding.Unicode.GetBytes(analog.ChannelName);

                    // Each code unit's bytes trade places, for example U+0042 ('B') becomes
                    // U+4200.
                    for (int j = 0; j < tmp.Length; j += 2)
                    {
                        result[j] = tmp[j + 1];
                        result[j + 1] = tmp[j];
                    }
                    // Names that were padded with code units of all-zero bytes lose that padding
                    // at both ends.
                    string text = Encoding.Unicode.GetString(result);
                    analog.ChannelName = text.Trim(new char[] { '\0' });
                }
                // Collects the bank ids for this service's srvId.
                List<long> lstBank = (from banks in srvBankList
                                      where banks.srvId == analog.SRVId
                                      select (banks.bankId)).ToList();

                // Favourites is set only when at least one bank row exists, and it is cast to byte
                // as in GetATV.
                if (lstBank != null && lstBank.Count > 0)
                    analog.Favourites = (byte)GetFavouriteValue(lstBank);                
            }

            // Upcasts the list without copying its elements.
            CHENTITYCollection = analogCollect.ConvertAll(new Converter<TizenATSCAnalog, TizenChannelMapEntity>(d => d));

            return CHENTITYCollection;

        }

        /// <summary>
        /// The chType 4 counterpart of GetDTV. It produces TizenATSCDigital entries with program
        /// number, modulation and TSId, and applies the same name and favourites handling.
        /// </summary>
        public override List<TizenChannelMapEntity> GetCDTV()
        {
            List<TizenChannelMapEntity> CHENTITYCollection = new List<TizenChannelMapEntity>();

            
            // Filters to chType 4 channels. Each field is filled as in GetDTV, so a null tsid
            // becomes TSId 0 and a missing country row becomes Language 0.
            List<TizenATSCDigital> digitalCollect = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 4)
                                                     
                       select new TizenATSCDigital
                       {
                           ChannelId = a.channels.chId,
                           SRVId = a.srv.srvId,
                           ChannelName = a.srv.srvName,
                           DisplayNumber1 = a.srv.major,
                           DisplayNumber2 = a.srv.minor,
                           MinorNumber = a.srv.minor,
                           ProgramNumber = a.srv.progNum,
                           PTC = a.channels.chNum,
                           Modulation = a.channels.mod,
                           Hidden = Convert.ToByte(a.srv.hidden),
                           Genre = 0,
                           TSId = (a.srv.tsid == null) ? 0 : a.srv.tsid,
                           GenreList = new Genre { GenreCollection = (from coun in genreList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.htGnrId)).ToList() },
                           Language = (from coun in srvCNTRYList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                       }).ToList<TizenATSCDigital>();
            // Swaps name bytes and derives favourites for each chType 4 service.
            foreach (TizenATSCDigital digital in digitalCollect)
            {
                if(digital.ChannelName !=null && digital.ChannelName.Trim() !=string.Empty)
                {
                    // A second, equal array is needed as the source of the swap.
                    byte[] tmp = Encoding.Unicode.GetBytes(digital.ChannelName);
                    byte[] result = Encoding.Unicode.GetBytes(digital.ChannelName);

                    // Walks the array two bytes at a time and exchanges each pair.
                    for (int j = 0; j < tmp.Length; j += 2)
                    {
                        result[j] = tmp[j + 1];
                        result[j + 1] = tmp[j];
                    }
                    // Decodes the swapped bytes and strips end U+0000 characters.
                    string text = Encoding.Unicode.GetString(result);
                    digital.ChannelName = text.Trim(new char[] { '\0' });
                }

                // Bank ids for the service, matched by srvId.
                List<long> lstBank = (from banks in srvBankList
                                      where banks.srvId == digital.SRVId
                                      select (banks.bankId)).ToList();

                // Assigned as int, as in GetDTV. It is left alone when no bank rows exist.
                if (lstBank != null && lstBank.Count > 0)
                    digital.Favourites = GetFavouriteValue(lstBank);               
            }

            // Same objects, now typed as TizenChannelMapEntity.
            CHENTITYCollection = digitalCollect.ConvertAll(new Converter<TizenATSCDigital, TizenChannelMapEntity>(d => d));

            return CHENTITYCollection;

        }

        /// <summary>
        /// Always returns a new empty list and reads nothing. SaveSDTV likewise writes nothing.
        /// </summary>
        public override List<TizenChannelMapEntity> GetSDTV()
        {
            List<TizenChannelMapEntity> CHENTITYCollection = new List<TizenChannelMapEntity>();

            return CHENTITYCollection;
        }

        /// <summary>
        /// Builds TizenATSCIPTV entries for chType 10. On top of the digital fields it adds the
        /// program-guide flag and the address, port and DRM values derived from the service's
        /// SRV_HOTEL_IPTV rows. The catch rethrows with a bare throw, so callers get the original
        /// exception and stack trace.
        /// </summary>
        public override List<TizenChannelMapEntity> GetIPTV()
        {
            List<TizenChannelMapEntity> CHENTITYCollection = new List<TizenChannelMapEntity>();
            try
            {
                // ProgramGuide is the ipg bool turned into 1 or 0. Url and IPPort are the htlIp
                // and htlPort of the first IPTV row for the service, converted with ToString. Both
                // are null when the service has no IPTV row, because FirstOrDefault then returns
                // null before any conversion runs.
                List<TizenATSCIPTV> iPTVCollect = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 10)
                                                   select new TizenATSCIPTV
                                                   {
                                                       // DRM is 1 when the service has no IPTV row at all,
                                                       // 0 when any of its IPTV rows has an empty htlPort,
                                                       // and 1 otherwise. Example: one row with an address
                                                       // and htlPort "" gives 0, and the same row with a
                                                       // port gives 1. SaveIPTV encodes DRM back the same
                                                       // way, storing the port only when DRM is 1.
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
                                                       Genre =  0,
                                                       GenreList = new Genre { GenreCollection = (from coun in genreList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.htGnrId)).ToList() },
                                                       Language = (from coun in srvCNTRYList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.cntryId)).FirstOrDefault(),
                                                       Url = (from iptvUrl in srvIPTVList where iptvUrl.srvId == (a.srv.srvId) select (iptvUrl.htlIp).ToString()).FirstOrDefault(),
                                                       IPPort = (from iptvUrl in srvIPTVList where iptvUrl.srvId == (a.srv.srvId) select (iptvUrl.htlPort).ToString()).FirstOrDefault(),
                                                       DRM = ((from iptv in srvIPTVList
                                                               where iptv.srvId == (a.srv.srvId)
                                                               select (iptv.htlIp).ToString()
                                                                ).Count() > 0) ? (
                                                        ((from iptvUrl in srvIPTVList
                                                          where iptvUrl.srvId == (a.srv.srvId) && iptvUrl.htlPort == string.Empty
                                                          select (iptvUrl.htlIp).ToString()
                                                            ).Count() > 0) ? (0) : (1)
                                                        ) : (1)

                                                   }).ToList<TizenATSCIPTV>();

                // Name swap and favourites for each IPTV entity, done inside the try so a failure
                // here is rethrown like a query failure.
                foreach (TizenATSCIPTV iPTV in iPTVCollect)
                {
                    if(iPTV.ChannelName != null && iPTV.ChannelName.Trim() != string.Empty)
                    {
                        // Keeps an untouched copy of the bytes, because result is rewritten while
                        // the loop still reads tmp.
                        byte[] tmp = Encoding.Unicode.GetBytes(iPTV.ChannelName);
                        byte[] result = Encoding.Unicode.GetBytes(iPTV.ChannelName);

                        // Pairwise byte exchange, the same as in the other Get methods.
                        for (int j = 0; j < tmp.Length; j += 2)
                        {
                            result[j] = tmp[j + 1];
                            result[j + 1] = tmp[j];
                        }
                        // Decodes the bytes and removes NUL characters at the ends.
                        string text = Encoding.Unicode.GetString(result);
                        iPTV.ChannelName = text.Trim(new char[] { '\0' });
                    }
                    // Bank ids linked to the IPTV service.
                    List<long> lstBank = (from banks in srvBankList
                                          where banks.srvId == iPTV.SRVId
                                          select (banks.bankId)).ToList();

                    // Assigned as int, without a cast.
                    if (lstBank != null && lstBank.Count > 0)
                        iPTV.Favourites = GetFavouriteValue(lstBank);
                }

                // Upcasts the list, keeping the same objects.
                CHENTITYCollection = iPTVCollect.ConvertAll(new Converter<TizenATSCIPTV, TizenChannelMapEntity>(d => d));
            }
            catch(Exception){ throw; }

            // Returned outside the try. It is reached only when the query and the loop finished
            // without throwing.
            return CHENTITYCollection;
        }

        /// <summary>
        /// Always an empty list. No rows are read for this category, and SaveAirExternal writes
        /// none.
        /// </summary>
        public override List<TizenChannelMapEntity> GetAirExternal()
        {
            List<TizenChannelMapEntity> CHENTITYCollection = new List<TizenChannelMapEntity>();

            return CHENTITYCollection;
        }

        /// <summary>
        /// Builds TizenATSCExternal entries for chType 11. Source is the service's srcType as a
        /// string, and ProgramNumber comes from progNum. Neither PTC nor modulation is read. Names
        /// get the same byte swap, but bank rows are never read, so Favourites keeps the entity's
        /// starting value.
        /// </summary>
        public override List<TizenChannelMapEntity> GetCableExternal()
        {
            List<TizenChannelMapEntity> CHENTITYCollection = new List<TizenChannelMapEntity>();

            // Joins chType 11 channels to their services. DisplayNumber and MinorNumber come from
            // major and minor, Genre is 0, and a missing country row leaves Language at 0.
            List<TizenATSCExternal> externalCollect = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 11)
                       select new TizenATSCExternal
                       {
                           ChannelId = a.channels.chId,
                           SRVId = a.srv.srvId,
                           ChannelName = a.srv.srvName,
                           DisplayNumber = a.srv.major,
                           MinorNumber = a.srv.minor,
                           ProgramNumber = a.srv.progNum,
                           Source = (a.srv.srcType).ToString(),
                           Hidden = Convert.ToByte(a.srv.hidden),
                           Genre = 0,
                           GenreList = new Genre { GenreCollection = (from coun in genreList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.htGnrId)).ToList() },
                           Language = (from coun in srvCNTRYList where coun.srvId == (a.srv.srvId) select Convert.ToInt32(coun.cntryId)).FirstOrDefault()
                       }).ToList<TizenATSCExternal>();

            // Only the name is post-processed here. There is no favourites step, unlike the other
            // Get methods.
            foreach (TizenATSCExternal m in externalCollect)
            {
                if (m.ChannelName != null && m.ChannelName.Trim() != string.Empty)
                {
                    // The swap needs the original bytes intact in tmp while result changes.
                    byte[] tmp = Encoding.Unicode.GetBytes(m.ChannelName);
                    byte[] result = Encoding.Unicode.GetBytes(m.ChannelName);

                    // Exchanges the two bytes of each UTF-16 code unit.
                    for (int j = 0; j < tmp.Length; j += 2)
                    {
                        result[j] = tmp[j + 1];
                        result[j + 1] = tmp[j];
                    }
                    // Decodes the result and trims end U+0000 characters.
                    string text = Encoding.Unicode.GetString(result);
                    m.ChannelName = text.Trim(new char[] { '\0' });
                }
            }

            // Upcasts to the base entity type without copying.
            CHENTITYCollection = externalCollect.ConvertAll(new Converter<TizenATSCExternal, TizenChannelMapEntity>(d => d));

            return CHENTITYCollection;
        }

        /// <summary>
        /// Makes the chType 1 rows match the incoming list. Every item is cast to TizenATSCAnalog,
        /// and an item of another type throws InvalidCastException before anything is written.
        /// Names are swapped. Every existing chType 1 service whose srvId no item carries is
        /// deleted, together with its dependent rows and any channel left without services. Items
        /// without ids are then inserted and the rest updated, each write saved as it happens.
        /// </summary>
        public override void SaveATV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // The cast builds a new list, but its elements are the caller's objects. The name
                // swap below therefore also changes the entities the caller passed in.
                List<TizenATSCAnalog> atvCollection = channelMapEntityColl.ConvertAll(new Converter<TizenChannelMapEntity, TizenATSCAnalog>(b => (TizenATSCAnalog)b));

                foreach (TizenATSCAnalog analog in atvCollection)
                {
                    // This swap is the inverse of the one in GetATV. A name read through GetATV
                    // and passed back unchanged is stored with the same code units it had before.
                    if (analog.ChannelName != null && analog.ChannelName.Trim() != string.Empty)
                    {
                        // tmp must stay untouched because the loop reads it after result has
                        // started to change.
                        byte[] tmp = Encoding.Unicode.GetBytes(analog.ChannelName);
                        byte[] result = Encoding.Unicode.GetBytes(analog.ChannelName);

                        // Exchanges each byte pair, turning readable code units back into their
                        // stored byte order.
                        for (int j = 0; j < tmp.Length; j += 2)
                        {
                            result[j] = tmp[j + 1];
                            result[j + 1] = tmp[j];
                        }
                        // The swapped name replaces the item's ChannelName and is what the insert
                        // or update below writes to srvName.
                        string text = Encoding.Unicode.GetString(result);
                        analog.ChannelName = text.Trim(new char[] { '\0' });
                    }
                }

                // The chType 1 services currently known from the loaded lists, one entry per
                // service.
                List<SRV> lstAtscAnalog = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 1)
                                           select a.srv).ToList();

                // A service survives if any item carries its srvId, whatever that item's ChannelId
                // is. Example: with existing services 5, 6 and 7 and items with SRVId 5 and 0,
                // services 6 and 7 are removed. The item with 0 is inserted later as a new
                // service.
                List<SRV> srvIdRemList = lstAtscAnalog.Where(m => !atvCollection.Any(d => d.SRVId == m.srvId)).ToList();

                // Skips the whole delete block, including both SaveChanges calls, when no existing
                // service is dropped.
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    // Marks the dependent rows of the dropped services for deletion, table by
                    // table, each selected by srvId from its loaded list. RemoveRange enumerates
                    // each deferred query when it is called.
                    var recordISDB = from m in srvISDBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ISDB.RemoveRange(recordISDB);

                    // Genre links of the dropped services.
                    var recordGenre = from m in genreList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);

                    // Favourite rows tied to the dropped services.
                    var recordFav = from m in srvFAVList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_FAV.RemoveRange(recordFav);

                    // Extension rows keyed by srvId are cleared even though they belong to other
                    // broadcast families. Any such row on a dropped service would otherwise still
                    // reference it.
                    var recordDVBExt = from m in srvDVBExtList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB_EXT.RemoveRange(recordDVBExt);

                    var recordDVB = from m in srvDVBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB.RemoveRange(recordDVB);

                    // Country rows of the dropped services.
                    var recordCntry = from m in srvCNTRYList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_CNTRY.RemoveRange(recordCntry);

                    // Bank rows, which hold the favourites that GetFavouriteValue reads.
                    var recordBank = from m in srvBankList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_BANK.RemoveRange(recordBank);

                    var recordAtsc = from m in srvATSClList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ATSC.RemoveRange(recordAtsc);

                    // The last dependent table. Everything marked so far is committed together
                    // with the services by the SaveChanges call that follows.
                    var recordAnl = from m in srvAnlList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ANL.RemoveRange(recordAnl);

                    // Channels that carried at least one dropped service. This deferred query over
                    // channelList runs only in the loop below, after the first SaveChanges.
                    var recordSrv = from m in channelList where srvIdRemList.Any(d => d.chId == m.chId) select m;

                    // Removes the services in the same batch as their dependents, and this
                    // SaveChanges commits all of it.
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();
                    // hotelEntities.SRVs.Any queries the database, so the services just deleted
                    // are already gone when each channel is checked. A channel that still has
                    // another service is kept. Example: a channel with services 6 and 8, where
                    // only 6 was dropped, stays.
                    foreach (var record in recordSrv)
                    {
                        if (!(hotelEntities.SRVs.Any(d => d.chId == record.chId)))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    // Commits the channel removals, or nothing if every channel still had a
                    // service.
                    hotelEntities.SaveChanges();
                    
                }

                // Second pass over the same items, now inserting or updating.
                foreach (TizenATSCAnalog atscAnalog in atvCollection)
                {
                    // Either id being 0 marks the item as new. A fresh channel and a fresh service
                    // are then always created, even if the other id names an existing row.
                    if (atscAnalog.ChannelId == 0 || atscAnalog.SRVId == 0)
                    {
                        // New chType 1 channel. chNum comes from PTC, which must have a value or
                        // .Value throws InvalidOperationException. freq comes from Frequency, dig
                        // is false, and the remaining columns get the fixed values set here.
                        CHNL _chnl = new CHNL();
                        _chnl.chType = 1;
                        _chnl.chNum = atscAnalog.PTC.Value;

                        _chnl.srvProfile = 0;

                        _chnl.freq = atscAnalog.Frequency;
                        _chnl.band = -1;
                        _chnl.mod = 3;
                        _chnl.sr = 65535;
                        _chnl.pol = -1;
                        _chnl.lna = false;
                        _chnl.dig = false;
                        _chnl.groupId = 0;

                        // Saving here is what makes the new channel's chId available on the next
                        // line for the service row.
                        hotelEntities.CHNLs.Add(_chnl);
                        hotelEntities.SaveChanges();
                        long maxChannelId = _chnl.chId;

                        // New service on that channel. major comes from DisplayNumber, minor and
                        // progNum are 0, and name and hidden come from the item. Every other
                        // column gets the fixed value shown.
                        SRV _service = new SRV();

                        _service.chId = maxChannelId;
                        _service.major = atscAnalog.DisplayNumber;
                        _service.minor = 0;
                        _service.progNum = 0;
                        
                        _service.srvName = atscAnalog.ChannelName;
                        // Convert.ToBoolean turns Hidden 0 into false and any other value into
                        // true.
                        _service.hidden = Convert.ToBoolean((atscAnalog.Hidden));
                        _service.srvType = -1;
                        _service.tsid = 65535;
                        _service.vidEncType = -1;
                        _service.vidPid = 65535;
                        _service.pcr = 65535;
                        _service.lockMode = false;
                        _service.mem = true;
                        _service.memBySI = true;
                        _service.elim = false;
                        _service.hideGuide = false;
                        _service.srv3d = false;
                        _service.scrambled = false;
                        _service.scrmInPMT = false;
                        _service.numSel = true;
                        _service.plpId = 65535;
                        _service.cacheId = 0;
                        _service.resInfoType = -1;
                        _service.resInfoWidth = -1;
                        _service.resInfoHeight = -1;
                        _service.resInfoFrNum = -1;
                        _service.resInfoFrDenom = false;
                        _service.htlProgType = -1;
                        _service.modifiedByUser = false;
                        _service.caSrvType = 0;
                        _service.caDevType = -1;
                        _service.ipg = false;
                        _service.srcType = 0;
                        _service.isAtscUHD = 0;

                        // Saved now so that srvId is known before the country, genre and bank rows
                        // that point to it are added.
                        hotelEntities.SRVs.Add(_service);
                        hotelEntities.SaveChanges();
                        long serviceID = _service.srvId;


                        // Language 255 means no country row. Any other value, including the 0 that
                        // GetATV returns for a missing row, is stored as the service's cntryId.
                        if (atscAnalog.Language != 255)
                        {
                            SRV_CNTRY _tblCntry = new SRV_CNTRY();

                            _tblCntry.srvId = serviceID;
                            _tblCntry.cntryId = (atscAnalog.Language);

                            hotelEntities.SRV_CNTRY.Add(_tblCntry);
                            hotelEntities.SaveChanges();
                        }

                        // Adds one SRV_HOTEL_GENRE row per entry in GenreCollection, saved one at
                        // a time. A repeated genre id produces repeated rows.
                        if (atscAnalog.GenreList != null && atscAnalog.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in atscAnalog.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceID;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // InsertReocrdInBank turns the favourites bitmask into bank rows. With 0
                        // it only clears existing rows, which a new service has none of.
                        if (atscAnalog.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceID, (byte)(atscAnalog.Favourites));
                        }

                    }
                    else
                    {

                        // Stays 0 unless the service row is found and saved below. The genre and
                        // bank steps after it use this value as the service id.
                        long serviceIDValue = 0;
                        // Checks the loaded srvList, then fetches the tracked row from the
                        // context. SingleOrDefault throws if more than one row has the srvId.
                        if (srvList.Any(d => d.srvId == atscAnalog.SRVId))
                        {
                            SRV _srv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscAnalog.SRVId);
                            if (_srv != null)
                            {
                                // Only major, name and hidden are written for an existing analog
                                // service. PTC and Frequency are not written to its channel on
                                // this path.
                                _srv.major = atscAnalog.DisplayNumber;
                                _srv.srvName = atscAnalog.ChannelName;
                                _srv.hidden = Convert.ToBoolean((atscAnalog.Hidden));
                                // Setting the state to Modified marks every property as changed,
                                // so SaveChanges writes all columns from the tracked values.
                                hotelEntities.Entry(_srv).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                                serviceIDValue = _srv.srvId;
                            }
                        }

                        // Updates the country only when a row already exists. An existing service
                        // with no country row gets none here, and a Language of 255 is written as
                        // the cntryId.
                        if (srvCNTRYList.Any(d => d.srvId == atscAnalog.SRVId))
                        {
                            SRV_CNTRY _tblCntry = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscAnalog.SRVId);
                            if (_tblCntry != null)
                            {
                                _tblCntry.cntryId = (atscAnalog.Language);
                                hotelEntities.Entry(_tblCntry).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                            }
                        }

                        // Replaces the genres wholesale. The service's existing genre rows are
                        // deleted and committed before the item's list is added back.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var recordGenre = from m in genreList where m.srvId == serviceIDValue select m;
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);
                            hotelEntities.SaveChanges();
                        }

                        // Re-adds the item's genres one row each. An empty or null GenreList
                        // leaves the service with no genres after the delete above.
                        if (atscAnalog.GenreList != null && atscAnalog.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in atscAnalog.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceIDValue;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }
                        
                        // Rewrites the bank rows from the bitmask, the same as for a new service.
                        if (atscAnalog.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte)(atscAnalog.Favourites));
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
        /// The chType 2 counterpart of SaveATV, working on TizenATSCDigital items. It uses the same
        /// cast, name swap, removal of dropped services and insert-or-update pass. It also takes
        /// the channel's modulation and the service's minor and program numbers from each item.
        /// </summary>
        public override void SaveDTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Throws InvalidCastException for any item that is not a TizenATSCDigital, before
                // any row is touched. The elements are still the caller's objects.
                List<TizenATSCDigital> coll = channelMapEntityColl.ConvertAll(new Converter<TizenChannelMapEntity, TizenATSCDigital>(b => (TizenATSCDigital)b));

                foreach (TizenATSCDigital digital in coll)
                {
                    // Restores the stored byte order of each name, undoing the swap done by
                    // GetDTV.
                    if (digital.ChannelName != null && digital.ChannelName.Trim() != string.Empty)
                    {
                        // Two equal arrays, one read from and one written to.
                        byte[] tmp = Encoding.Unicode.GetBytes(digital.ChannelName);
                        byte[] result = Encoding.Unicode.GetBytes(digital.ChannelName);

                        // Byte-pair exchange per code unit.
                        for (int j = 0; j < tmp.Length; j += 2)
                        {
                            result[j] = tmp[j + 1];
                            result[j + 1] = tmp[j];
                        }
                        // The swapped name, with NUL characters trimmed from the ends, is what
                        // gets written to srvName.
                        string text = Encoding.Unicode.GetString(result);
                        digital.ChannelName = text.Trim(new char[] { '\0' });
                    }
                }

                // Existing chType 2 services, from the in-memory lists.
                List<SRV> lstAtscDigital = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 2)
                                            select a.srv).ToList();

                // Existing services that no incoming item refers to by SRVId.
                List<SRV> srvIdRemList = lstAtscDigital.Where(m => !coll.Any(d => d.SRVId == m.srvId)).ToList();

                // Everything in this block runs only when at least one existing service is
                // dropped.
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    // Marks dependent rows across the service-linked tables, each matched by srvId
                    // to a dropped service.
                    var recordISDB = from m in srvISDBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ISDB.RemoveRange(recordISDB);

                    // Genre links of the dropped services.
                    var recordGenre = from m in genreList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);

                    // Favourite rows of the dropped services.
                    var recordFav = from m in srvFAVList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_FAV.RemoveRange(recordFav);

                    // Extension rows of the dropped services.
                    var recordDVBExt = from m in srvDVBExtList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB_EXT.RemoveRange(recordDVBExt);

                    // DVB rows linked to the dropped services.
                    var recordDVB = from m in srvDVBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB.RemoveRange(recordDVB);

                    // Country rows of the dropped services.
                    var recordCntry = from m in srvCNTRYList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_CNTRY.RemoveRange(recordCntry);

                    // Bank rows of the dropped services.
                    var recordBank = from m in srvBankList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_BANK.RemoveRange(recordBank);

                    // ATSC rows of the dropped services.
                    var recordAtsc = from m in srvATSClList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ATSC.RemoveRange(recordAtsc);

                    // Analog rows of the dropped services.
                    var recordAnl = from m in srvAnlList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ANL.RemoveRange(recordAnl);

                    // Channels of the dropped services. This query is evaluated only after the
                    // service deletions are saved.
                    var recordSrv = from m in channelList where srvIdRemList.Any(d => d.chId == m.chId) select m;

                    // The services go in the same SaveChanges as their dependents.
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();
                    // Database query per channel, which sees the committed deletions. Channels
                    // with a remaining service are kept.
                    foreach (var record in recordSrv)
                    {
                        if (!(hotelEntities.SRVs.Any(d => d.chId == record.chId)))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    // Commits the channel removals.
                    hotelEntities.SaveChanges();
                }

                // Inserts or updates each item in list order.
                foreach (TizenATSCDigital atscDigital in coll)
                {
                    // A 0 in either id creates a new channel and a new service.
                    if (atscDigital.ChannelId == 0 || atscDigital.SRVId == 0)
                    {
                        // New chType 2 channel. chNum comes from PTC, which must have a value. mod
                        // comes from the item's Modulation instead of the fixed 3 used for analog,
                        // and dig is true.
                        CHNL _chnl = new CHNL();
                        _chnl.chType = 2;
                        _chnl.chNum = atscDigital.PTC.Value;

                        _chnl.mod = atscDigital.Modulation;
                        _chnl.srvProfile = 0;
                        _chnl.freq = atscDigital.Frequency;
                        _chnl.band = -1;
                        _chnl.sr = 65535;
                        _chnl.pol = -1;
                        _chnl.lna = false;
                        _chnl.dig = true;
                        _chnl.groupId = 0;

                        // Saved to obtain chId for the service row.
                        hotelEntities.CHNLs.Add(_chnl);
                        hotelEntities.SaveChanges();
                        long maxChannelId = _chnl.chId;

                        // New service with major, minor, name, progNum and hidden from the item,
                        // and fixed values for everything else. In particular tsid is 65535, not
                        // the item's TSId.
                        SRV _service = new SRV();

                        _service.chId = maxChannelId;
                        _service.major = atscDigital.DisplayNumber1;
                        _service.minor = atscDigital.DisplayNumber2;
                        _service.srvName = atscDigital.ChannelName;
                        _service.progNum = atscDigital.ProgramNumber;
                        _service.hidden = Convert.ToBoolean((atscDigital.Hidden));
                        _service.srvType = -1;
                        _service.tsid = 65535;
                        _service.vidEncType = -1;
                        _service.vidPid = 65535;
                        _service.pcr = 65535;
                        _service.lockMode = false;
                        _service.mem = true;
                        _service.memBySI = true;
                        _service.elim = false;
                        _service.hideGuide = false;
                        _service.srv3d = false;
                        _service.scrambled = false;
                        _service.scrmInPMT = false;
                        _service.numSel = true;
                        _service.plpId = 65535;
                        _service.cacheId = 0;
                        _service.resInfoType = -1;
                        _service.resInfoWidth = -1;
                        _service.resInfoHeight = -1;
                        _service.resInfoFrNum = -1;
                        _service.resInfoFrDenom = false;
                        _service.htlProgType = -1;
                        _service.modifiedByUser = false;
                        _service.caSrvType = 0;
                        _service.caDevType = -1;
                        _service.ipg = false;
                        _service.srcType = 0;
                        _service.isAtscUHD = 0;

                        // Saved so the generated srvId can be used by the rows added next.
                        hotelEntities.SRVs.Add(_service);
                        hotelEntities.SaveChanges();
                        long serviceID = _service.srvId;

                        // Only a Language other than 255 creates a country row.
                        if (atscDigital.Language != 255)
                        {
                            SRV_CNTRY _tblCntry = new SRV_CNTRY();

                            _tblCntry.srvId = serviceID;
                            _tblCntry.cntryId = (atscDigital.Language);

                            hotelEntities.SRV_CNTRY.Add(_tblCntry);
                            hotelEntities.SaveChanges();
                        }

                        // Adds one genre row per entry, each saved immediately.
                        if (atscDigital.GenreList != null && atscDigital.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in atscDigital.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceID;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Bank rows are rewritten from Favourites after the byte cast, which keeps
                        // the low 8 bits of the value.
                        if (atscDigital.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceID, (byte)(atscDigital.Favourites));
                        }

                    }
                    else
                    {

                        // Remains 0 when the service is not found, and the genre and bank steps
                        // then use 0.
                        long serviceIDValue = 0;
                        // The service must exist in the loaded srvList and in the database before
                        // it is updated.
                        if (srvList.Any(d => d.srvId == atscDigital.SRVId))
                        {
                            SRV _srv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscDigital.SRVId);
                            if (_srv != null)
                            {
                                // Updates major, minor, name, program number and hidden. The
                                // channel row, including its modulation, is not changed on this
                                // path.
                                _srv.major = atscDigital.DisplayNumber1;
                                _srv.minor = atscDigital.DisplayNumber2;
                                _srv.srvName = atscDigital.ChannelName;
                                _srv.progNum = atscDigital.ProgramNumber;
                                _srv.hidden = Convert.ToBoolean((atscDigital.Hidden));
                                hotelEntities.Entry(_srv).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                                serviceIDValue = _srv.srvId;
                            }
                        }

                        // Changes an existing country row only. None is added here.
                        if (srvCNTRYList.Any(d => d.srvId == atscDigital.SRVId))
                        {
                            SRV_CNTRY _tblCntry = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscDigital.SRVId);
                            if (_tblCntry != null)
                            {
                                _tblCntry.cntryId = (atscDigital.Language);
                                hotelEntities.Entry(_tblCntry).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                            }
                        }

                        // Deletes and commits the service's current genre rows so the item's list
                        // fully replaces them.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var recordGenre = from m in genreList where m.srvId == serviceIDValue select m;
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);
                            hotelEntities.SaveChanges();
                        }

                        // Adds the item's genres back.
                        if (atscDigital.GenreList != null && atscDigital.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in atscDigital.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceIDValue;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Rewrites the favourites.
                        if (atscDigital.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte)(atscDigital.Favourites));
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
        /// The chType 3 counterpart of SaveATV for TizenATSCAnalog items. It uses the same steps
        /// and the same fixed channel values, including mod 3 and dig false. Only the chType
        /// written and filtered on differs.
        /// </summary>
        public override void SaveCATV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Casts each item to TizenATSCAnalog. A mismatched type throws before any database
                // change.
                List<TizenATSCAnalog> atvCollection = channelMapEntityColl.ConvertAll(new Converter<TizenChannelMapEntity, TizenATSCAnalog>(b => (TizenATSCAnalog)b));

                foreach (TizenATSCAnalog analog in atvCollection)
                {
                    // Converts names back to their stored byte order, undoing the swap done by
                    // GetCATV.
                    if (analog.ChannelName != null && analog.ChannelName.Trim() != string.Empty)
                    {
                        // tmp holds the original bytes while result is rewritten.
                        byte[] tmp = Encoding.Unicode.GetBytes(analog.ChannelName);
                        byte[] result = Encoding.Unicode.GetBytes(analog.ChannelName);

                        // Exchanges each pair of bytes.
                        for (int j = 0; j < tmp.Length; j += 2)
                        {
                            result[j] = tmp[j + 1];
                            result[j + 1] = tmp[j];
                        }
                        // Decodes the bytes, trims end NUL characters, and stores the result on
                        // the caller's entity.
                        string text = Encoding.Unicode.GetString(result);
                        analog.ChannelName = text.Trim(new char[] { '\0' });
                    }
                }

                // The chType 3 services currently known.
                List<SRV> lstAtscAnalog = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 3)
                                           select a.srv).ToList();

                // Selects existing chType 3 services whose srvId appears on no incoming item.
                List<SRV> srvIdRemList = lstAtscAnalog.Where(m => !atvCollection.Any(d => d.SRVId == m.srvId)).ToList();

                // Runs the delete block only when there is something to drop.
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    // Clears rows linked to the dropped services across the service-keyed tables.
                    var recordISDB = from m in srvISDBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ISDB.RemoveRange(recordISDB);

                    // Genre links of the dropped services.
                    var recordGenre = from m in genreList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);

                    // Favourite rows of the dropped services.
                    var recordFav = from m in srvFAVList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_FAV.RemoveRange(recordFav);

                    // Extension rows of the dropped services.
                    var recordDVBExt = from m in srvDVBExtList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB_EXT.RemoveRange(recordDVBExt);

                    // DVB rows of the dropped services.
                    var recordDVB = from m in srvDVBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB.RemoveRange(recordDVB);

                    // Country rows of the dropped services.
                    var recordCntry = from m in srvCNTRYList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_CNTRY.RemoveRange(recordCntry);

                    // Bank rows of the dropped services.
                    var recordBank = from m in srvBankList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_BANK.RemoveRange(recordBank);

                    // ATSC rows of the dropped services.
                    var recordAtsc = from m in srvATSClList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ATSC.RemoveRange(recordAtsc);

                    // Analog rows of the dropped services.
                    var recordAnl = from m in srvAnlList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ANL.RemoveRange(recordAnl);

                    // Candidate channels for removal, evaluated after the save below.
                    var recordSrv = from m in channelList where srvIdRemList.Any(d => d.chId == m.chId) select m;

                    // Deletes the services and commits them together with the dependent rows
                    // marked above.
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();
                    // Removes a channel only if the database no longer has any service on it.
                    foreach (var record in recordSrv)
                    {
                        if (!(hotelEntities.SRVs.Any(d => d.chId == record.chId)))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    // Commits the channel deletions.
                    hotelEntities.SaveChanges();
                    
                }

                // Insert or update for each analog item.
                foreach (TizenATSCAnalog atscAnalog in atvCollection)
                {
                    // New item when either id is 0.
                    if (atscAnalog.ChannelId == 0 || atscAnalog.SRVId == 0)
                    {
                        // New chType 3 channel with chNum from PTC (which must have a value), freq
                        // from Frequency, and the fixed analog values.
                        CHNL _chnl = new CHNL();
                        _chnl.chType = 3;
                        _chnl.chNum = atscAnalog.PTC.Value;

                        _chnl.srvProfile = 0;

                        _chnl.freq = atscAnalog.Frequency;
                        _chnl.band = -1;
                        _chnl.mod = 3;
                        _chnl.sr = 65535;
                        _chnl.pol = -1;
                        _chnl.lna = false;
                        _chnl.dig = false;
                        _chnl.groupId = 0;

                        // Saving here yields the chId the service needs.
                        hotelEntities.CHNLs.Add(_chnl);
                        hotelEntities.SaveChanges();
                        long maxChannelId = _chnl.chId;

                        // New service. minor and progNum are 0 as in SaveATV, and the rest of the
                        // columns are the usual fixed defaults.
                        SRV _service = new SRV();

                        _service.chId = maxChannelId;
                        _service.major = atscAnalog.DisplayNumber;
                        _service.minor = 0;
                        _service.srvName = atscAnalog.ChannelName;
                        _service.hidden = Convert.ToBoolean((atscAnalog.Hidden));
                        _service.progNum = 0;
                        _service.srvType = -1;
                        _service.tsid = 65535;
                        _service.vidEncType = -1;
                        _service.vidPid = 65535;
                        _service.pcr = 65535;
                        _service.lockMode = false;
                        _service.mem = true;
                        _service.memBySI = true;
                        _service.elim = false;
                        _service.hideGuide = false;
                        _service.srv3d = false;
                        _service.scrambled = false;
                        _service.scrmInPMT = false;
                        _service.numSel = true;
                        _service.plpId = 65535;
                        _service.cacheId = 0;
                        _service.resInfoType = -1;
                        _service.resInfoWidth = -1;
                        _service.resInfoHeight = -1;
                        _service.resInfoFrNum = -1;
                        _service.resInfoFrDenom = false;
                        _service.htlProgType = -1;
                        _service.modifiedByUser = false;
                        _service.caSrvType = 0;
                        _service.caDevType = -1;
                        _service.ipg = false;
                        _service.srcType = 0;
                        _service.isAtscUHD = 0;

                        // Saved so srvId is available for the linked rows.
                        hotelEntities.SRVs.Add(_service);
                        hotelEntities.SaveChanges();
                        long serviceID = _service.srvId;

                        // Skips the country row when Language is 255.
                        if (atscAnalog.Language != 255)
                        {
                            SRV_CNTRY _tblCntry = new SRV_CNTRY();

                            _tblCntry.srvId = serviceID;
                            _tblCntry.cntryId = (atscAnalog.Language);

                            hotelEntities.SRV_CNTRY.Add(_tblCntry);
                            hotelEntities.SaveChanges();
                        }

                        // Adds one genre row per listed id.
                        if (atscAnalog.GenreList != null && atscAnalog.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in atscAnalog.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceID;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Passed to InsertReocrdInBank without the explicit cast used in the other
                        // Save methods.
                        if (atscAnalog.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceID, (atscAnalog.Favourites));
                        }

                    }
                    else
                    {

                        // Service id for the genre and bank steps. It stays 0 if the service is
                        // not found.
                        long serviceIDValue = 0;
                        // Updates the service only when it is both in srvList and fetched from the
                        // context.
                        if (srvList.Any(d => d.srvId == atscAnalog.SRVId))
                        {
                            SRV _srv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscAnalog.SRVId);
                            if (_srv != null)
                            {
                                // As in SaveATV, only major, name and hidden are updated.
                                _srv.major = atscAnalog.DisplayNumber;
                                _srv.srvName = atscAnalog.ChannelName;
                                _srv.hidden = Convert.ToBoolean((atscAnalog.Hidden));
                                hotelEntities.Entry(_srv).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                                serviceIDValue = _srv.srvId;
                            }
                        }

                        // Updates an existing country row. None is created for a service without
                        // one.
                        if (srvCNTRYList.Any(d => d.srvId == atscAnalog.SRVId))
                        {
                            SRV_CNTRY _tblCntry = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscAnalog.SRVId);
                            if (_tblCntry != null)
                            {
                                _tblCntry.cntryId = (atscAnalog.Language);
                                hotelEntities.Entry(_tblCntry).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                            }
                        }

                        // Removes the current genres before re-adding the item's list.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var recordGenre = from m in genreList where m.srvId == serviceIDValue select m;
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);
                            hotelEntities.SaveChanges();
                        }

                        // Re-adds the genres.
                        if (atscAnalog.GenreList != null && atscAnalog.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in atscAnalog.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceIDValue;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Rewrites the bank rows from the bitmask.
                        if (atscAnalog.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte)(atscAnalog.Favourites));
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
        /// The chType 4 counterpart of SaveDTV. It differs in three ways. It turns off change
        /// detection and validation on the context. The removal step also deletes the signal and
        /// IPTV address rows of dropped services. It also writes IPGChannelId back onto each
        /// incoming item: the new chId for inserted items, or the item's own ChannelId for updated
        /// ones.
        /// </summary>
        public override void SaveCDTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Casts every item to TizenATSCDigital, throwing before any write if one does not
                // match.
                List<TizenATSCDigital> coll = channelMapEntityColl.ConvertAll(new Converter<TizenChannelMapEntity, TizenATSCDigital>(b => (TizenATSCDigital)b));

                foreach (TizenATSCDigital digital in coll)
                {
                    // Undoes the GetCDTV name swap before anything is saved.
                    if (digital.ChannelName != null && digital.ChannelName.Trim() != string.Empty)
                    {
                        // The source bytes stay in tmp while result is rewritten.
                        byte[] tmp = Encoding.Unicode.GetBytes(digital.ChannelName);
                        byte[] result = Encoding.Unicode.GetBytes(digital.ChannelName);

                        // Swaps the bytes within every code unit.
                        for (int j = 0; j < tmp.Length; j += 2)
                        {
                            result[j] = tmp[j + 1];
                            result[j + 1] = tmp[j];
                        }
                        // Stores the decoded name, with end NULs trimmed, on the caller's item.
                        string text = Encoding.Unicode.GetString(result);
                        digital.ChannelName = text.Trim(new char[] { '\0' });
                    }
                }
                // Turns off automatic change detection and validation on save for this context.
                // Updates still reach the database because each changed entity is explicitly
                // marked Modified. Add, Remove and RemoveRange set entity state directly, so they
                // do not depend on automatic detection.
                hotelEntities.Configuration.AutoDetectChangesEnabled = false;
                hotelEntities.Configuration.ValidateOnSaveEnabled = false;

                // Existing chType 4 services.
                List<SRV> lstAtscDigital = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 4)
                                            select a.srv).ToList();

                // Those no incoming item refers to.
                List<SRV> srvIdRemList = lstAtscDigital.Where(m => !coll.Any(d => d.SRVId == m.srvId)).ToList();

                // The delete block runs only when some service is dropped.
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    // Marks dependent rows of the dropped services for deletion.
                    var recordISDB = from m in srvISDBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ISDB.RemoveRange(recordISDB);

                    // Genre links of the dropped services.
                    var recordGenre = from m in genreList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);

                    // Favourite rows of the dropped services.
                    var recordFav = from m in srvFAVList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_FAV.RemoveRange(recordFav);

                    // Extension rows of the dropped services.
                    var recordDVBExt = from m in srvDVBExtList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB_EXT.RemoveRange(recordDVBExt);

                    // DVB rows of the dropped services.
                    var recordDVB = from m in srvDVBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB.RemoveRange(recordDVB);

                    // Country rows of the dropped services.
                    var recordCntry = from m in srvCNTRYList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_CNTRY.RemoveRange(recordCntry);

                    // Bank rows of the dropped services.
                    var recordBank = from m in srvBankList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_BANK.RemoveRange(recordBank);

                    // ATSC rows of the dropped services.
                    var recordAtsc = from m in srvATSClList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ATSC.RemoveRange(recordAtsc);

                    // Analog rows of the dropped services.
                    var recordAnl = from m in srvAnlList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ANL.RemoveRange(recordAnl);

                    // Signal rows are matched by the chId of a dropped service, not by srvId. A
                    // channel's signal rows are therefore removed even when the channel itself
                    // keeps another service and survives below.
                    var recordSGNL = from m in sgnlsList where srvIdRemList.Any(d => d.chId == m.chId) select m;
                    hotelEntities.SGNLs.RemoveRange(recordSGNL);

                    // Address rows of the dropped services, which SaveIPTV also clears for its own
                    // type.
                    var recordIPTV = from m in srvIPTVList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_HOTEL_IPTV.RemoveRange(recordIPTV);

                    // Channels of the dropped services, checked after the save.
                    var recordSrv = from m in channelList where srvIdRemList.Any(d => d.chId == m.chId) select m;

                    // Deletes the services and commits all the marked rows at once.
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();
                    // Removes each channel that has no service left in the database.
                    foreach (var record in recordSrv)
                    {
                        if (!(hotelEntities.SRVs.Any(d => d.chId == record.chId)))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    // Commits the channel removals.
                    hotelEntities.SaveChanges();
                    
                }

                // Inserts or updates each chType 4 item.
                foreach (TizenATSCDigital atscDigital in coll)
                {
                    // Either id being 0 means a new channel and a new service.
                    if (atscDigital.ChannelId == 0 || atscDigital.SRVId == 0)
                    {
                        // New chType 4 channel with chNum from PTC (which must have a value), mod
                        // from Modulation, freq from Frequency, and dig true.
                        CHNL _chnl = new CHNL();
                        _chnl.chType = 4;
                        _chnl.chNum = atscDigital.PTC.Value;

                        _chnl.mod = atscDigital.Modulation;
                        _chnl.srvProfile = 0;
                        _chnl.band = -1;
                        _chnl.freq = atscDigital.Frequency;
                        _chnl.sr = 65535;
                        _chnl.pol = -1;
                        _chnl.lna = false;
                        _chnl.dig = true;
                        _chnl.groupId = 0;

                        // Saved so the generated chId can be read.
                        hotelEntities.CHNLs.Add(_chnl);
                        hotelEntities.SaveChanges();
                        long maxChannelId = _chnl.chId;
                        // Hands the new channel id back to the caller through the item, which is
                        // the caller's own object.
                        atscDigital.IPGChannelId = _chnl.chId;
                        // New service with the numbering, name and hidden flag from the item, and
                        // fixed values elsewhere.
                        SRV _service = new SRV();

                        _service.chId = maxChannelId;
                        _service.major = atscDigital.DisplayNumber1;
                        _service.minor = atscDigital.DisplayNumber2;
                        _service.srvName = atscDigital.ChannelName;
                        _service.progNum = atscDigital.ProgramNumber;
                        _service.hidden = Convert.ToBoolean((atscDigital.Hidden));
                        _service.srvType = -1;
                        _service.tsid = 65535;
                        _service.vidEncType = -1;
                        _service.vidPid = 65535;
                        _service.pcr = 65535;
                        _service.lockMode = false;
                        _service.mem = true;
                        _service.memBySI = true;
                        _service.elim = false;
                        _service.hideGuide = false;
                        _service.srv3d = false;
                        _service.scrambled = false;
                        _service.scrmInPMT = false;
                        _service.numSel = true;
                        _service.plpId = 65535;
                        _service.cacheId = 0;
                        _service.resInfoType = -1;
                        _service.resInfoWidth = -1;
                        _service.resInfoHeight = -1;
                        _service.resInfoFrNum = -1;
                        _service.resInfoFrDenom = false;
                        _service.htlProgType = -1;
                        _service.modifiedByUser = false;
                        _service.caSrvType = 0;
                        _service.caDevType = -1;
                        _service.ipg = false;
                        _service.srcType = 0;
                        _service.isAtscUHD = 0;

                        // Saved so srvId is known.
                        hotelEntities.SRVs.Add(_service);
                        hotelEntities.SaveChanges();
                        long serviceID = _service.srvId;

                        // Stores a country unless Language is 255.
                        if (atscDigital.Language != 255)
                        {
                            SRV_CNTRY _tblCntry = new SRV_CNTRY();

                            _tblCntry.srvId = serviceID;
                            _tblCntry.cntryId = (atscDigital.Language);

                            hotelEntities.SRV_CNTRY.Add(_tblCntry);
                            hotelEntities.SaveChanges();
                        }

                        // One genre row per id in the list.
                        if (atscDigital.GenreList != null && atscDigital.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in atscDigital.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceID;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Rewrites the bank rows from the byte-cast Favourites value.
                        if (atscDigital.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceID, (byte)(atscDigital.Favourites));
                        }

                    }
                    else
                    {

                        // Stays 0 if the service is not found. The genre and bank steps use this
                        // value.
                        long serviceIDValue = 0;
                        // IPGChannelId is set only when the service is in srvList. Otherwise the
                        // item keeps whatever it carried.
                        if (srvList.Any(d => d.srvId == atscDigital.SRVId))
                        {
                            atscDigital.IPGChannelId = atscDigital.ChannelId;
                            SRV _srv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscDigital.SRVId);
                            if (_srv != null)
                            {
                                // Updates numbering, name, program number and hidden, then marks
                                // the entity Modified so the update is saved even with change
                                // detection off.
                                _srv.major = atscDigital.DisplayNumber1;
                                _srv.minor = atscDigital.DisplayNumber2;
                                _srv.srvName = atscDigital.ChannelName;
                                _srv.progNum = atscDigital.ProgramNumber;
                                _srv.hidden = Convert.ToBoolean((atscDigital.Hidden));
                                hotelEntities.Entry(_srv).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                                serviceIDValue = _srv.srvId;
                            }
                        }

                        // Updates the country only if a row already exists.
                        if (srvCNTRYList.Any(d => d.srvId == atscDigital.SRVId))
                        {
                            SRV_CNTRY _tblCntry = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscDigital.SRVId);
                            if (_tblCntry != null)
                            {
                                _tblCntry.cntryId = (atscDigital.Language);
                                hotelEntities.Entry(_tblCntry).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                            }
                        }

                        // Clears the old genres first.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var recordGenre = from m in genreList where m.srvId == serviceIDValue select m;
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);
                            hotelEntities.SaveChanges();
                        }

                        // Then adds the item's genres.
                        if (atscDigital.GenreList != null && atscDigital.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in atscDigital.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceIDValue;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Favourites are rewritten last.
                        if (atscDigital.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte)(atscDigital.Favourites));
                        }

                    }
                    
                }
            }
            catch (Exception){ throw; }
        }

        /// <summary>
        /// Does nothing, matching GetSDTV, which returns no rows.
        /// </summary>
        public override void SaveSDTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
        }

        /// <summary>
        /// The chType 10 counterpart. Alongside the channel and service rows, it keeps an
        /// SRV_HOTEL_IPTV row per service that holds the address and, when DRM is 1, the port. On
        /// update it also moves the channel's chNum to PTC when the two differ, and it refreshes
        /// the address row. The broadcast Save methods do neither.
        /// </summary>
        public override void SaveIPTV(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Casts every item to TizenATSCIPTV, throwing before any write on a mismatch.
                List<TizenATSCIPTV> coll = channelMapEntityColl.ConvertAll(new Converter<TizenChannelMapEntity, TizenATSCIPTV>(b => (TizenATSCIPTV)b));

                foreach (TizenATSCIPTV iptvChannels in coll)
                {
                    // Undoes the name swap done by GetIPTV.
                    if (iptvChannels.ChannelName != null && iptvChannels.ChannelName.Trim() != string.Empty)
                    {
                        // tmp keeps the original bytes for the swap loop.
                        byte[] tmp = Encoding.Unicode.GetBytes(iptvChannels.ChannelName);
                        byte[] result = Encoding.Unicode.GetBytes(iptvChannels.ChannelName);

                        // Byte exchange within each code unit.
                        for (int j = 0; j < tmp.Length; j += 2)
                        {
                            result[j] = tmp[j + 1];
                            result[j + 1] = tmp[j];
                        }
                        // The trimmed, swapped name is what becomes srvName.
                        string text = Encoding.Unicode.GetString(result);
                        iptvChannels.ChannelName = text.Trim(new char[] { '\0' });
                    }
                }

                // Existing chType 10 services.
                List<SRV> lstAtscIPTV = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 10)
                                         select a.srv).ToList();

                // Services with no matching incoming SRVId.
                List<SRV> srvIdRemList = lstAtscIPTV.Where(m => !coll.Any(d => d.SRVId == m.srvId)).ToList();

                // Runs deletions only when at least one service is dropped.
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    // Marks dependent rows of the dropped services.
                    var recordISDB = from m in srvISDBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ISDB.RemoveRange(recordISDB);

                    // Genre links of the dropped services.
                    var recordGenre = from m in genreList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);

                    // Favourite rows of the dropped services.
                    var recordFav = from m in srvFAVList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_FAV.RemoveRange(recordFav);

                    // Extension rows of the dropped services.
                    var recordDVBExt = from m in srvDVBExtList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB_EXT.RemoveRange(recordDVBExt);

                    // DVB rows of the dropped services.
                    var recordDVB = from m in srvDVBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB.RemoveRange(recordDVB);

                    // Country rows of the dropped services.
                    var recordCntry = from m in srvCNTRYList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_CNTRY.RemoveRange(recordCntry);

                    // Bank rows of the dropped services.
                    var recordBank = from m in srvBankList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_BANK.RemoveRange(recordBank);

                    // ATSC rows of the dropped services.
                    var recordAtsc = from m in srvATSClList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ATSC.RemoveRange(recordAtsc);

                    // Analog rows of the dropped services.
                    var recordAnl = from m in srvAnlList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ANL.RemoveRange(recordAnl);

                    // Address rows, which the non-IPTV Save methods, apart from SaveCDTV, do not
                    // clear.
                    var recordIPTV = from m in srvIPTVList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_HOTEL_IPTV.RemoveRange(recordIPTV);

                    // Channels of the dropped services, evaluated after the save.
                    var recordSrv = from m in channelList where srvIdRemList.Any(d => d.chId == m.chId) select m;

                    // Deletes the services and commits everything marked.
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();
                    // Removes channels the database shows with no service left.
                    foreach (var record in recordSrv)
                    {
                        if (!(hotelEntities.SRVs.Any(d => d.chId == record.chId)))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    // Commits the channel removals.
                    hotelEntities.SaveChanges();
                   
                }

                // Inserts or updates each IPTV item.
                foreach (TizenATSCIPTV iptvChannels in coll)
                {
                    // A 0 in either id creates a new channel and service.
                    if (iptvChannels.ChannelId == 0 || iptvChannels.SRVId == 0)
                    {
                        // New chType 10 channel with chNum from PTC (which must have a value) and
                        // mod from Modulation. freq is not assigned on this path.
                        CHNL _chnl = new CHNL();
                        _chnl.chType = 10;
                        _chnl.chNum = iptvChannels.PTC.Value;
                        _chnl.mod = iptvChannels.Modulation;
                        _chnl.srvProfile = 0;
                        _chnl.band = -1;
                        _chnl.sr = 65535;
                        _chnl.pol = -1;
                        _chnl.lna = false;
                        _chnl.dig = true;
                        _chnl.groupId = 0;

                        // Saved to obtain chId.
                        hotelEntities.CHNLs.Add(_chnl);
                        hotelEntities.SaveChanges();
                        long maxChannelId = _chnl.chId;

                        // New service with name, numbering and program number from the item.
                        SRV _service = new SRV();

                        _service.chId = maxChannelId;
                        _service.srvName = iptvChannels.ChannelName;
                        _service.major = iptvChannels.DisplayNumber1;
                        _service.minor = iptvChannels.DisplayNumber2;
                        _service.progNum = iptvChannels.ProgramNumber;
                        // srvType and ipg come from the item's ServiceType and ProgramGuide. The
                        // other Save methods fill these columns with fixed values instead.
                        _service.srvType = iptvChannels.ServiceType;
                        _service.hidden = Convert.ToBoolean((iptvChannels.Hidden));
                        _service.ipg = Convert.ToBoolean((iptvChannels.ProgramGuide));
                        _service.tsid = 65535;
                        _service.vidEncType = -1;
                        _service.vidPid = 65535;
                        _service.pcr = 65535;
                        _service.lockMode = false;
                        _service.mem = true;
                        _service.memBySI = true;
                        _service.elim = false;
                        _service.hideGuide = false;
                        _service.srv3d = false;
                        _service.scrambled = false;
                        _service.scrmInPMT = false;
                        _service.numSel = true;
                        _service.plpId = 65535;
                        _service.cacheId = 0;
                        _service.resInfoType = -1;
                        _service.resInfoWidth = -1;
                        _service.resInfoHeight = -1;
                        _service.resInfoFrNum = -1;
                        _service.resInfoFrDenom = false;
                        _service.htlProgType = -1;
                        _service.modifiedByUser = false;
                        _service.caSrvType = 0;
                        _service.caDevType = -1;
                        _service.srcType = 0;
                        _service.isAtscUHD = 0;

                        // Saved so srvId can key the country, genre, address and bank rows.
                        hotelEntities.SRVs.Add(_service);
                        hotelEntities.SaveChanges();
                        long serviceID = _service.srvId;

                        // Adds a country row unless Language is 255.
                        if (iptvChannels.Language != 255)
                        {
                            SRV_CNTRY _tblCntry = new SRV_CNTRY();

                            _tblCntry.srvId = serviceID; ;
                            _tblCntry.cntryId = (iptvChannels.Language);

                            hotelEntities.SRV_CNTRY.Add(_tblCntry);
                            hotelEntities.SaveChanges();
                        }

                        // Adds one genre row per id.
                        if (iptvChannels.GenreList != null && iptvChannels.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in iptvChannels.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceID;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // The first object is replaced in both branches. DRM 1 stores IPPort as
                        // the port, which then must not be null for ToString. Any other DRM value
                        // stores an empty port, which GetIPTV reads back as DRM 0.
                        SRV_HOTEL_IPTV iptv = new SRV_HOTEL_IPTV();
                        if (iptvChannels.DRM == 1)
                            iptv = new SRV_HOTEL_IPTV { srvId = serviceID, htlIp = (iptvChannels.Url), htlPort = (iptvChannels.IPPort).ToString() };
                        else
                            iptv = new SRV_HOTEL_IPTV { srvId = serviceID, htlIp = (iptvChannels.Url), htlPort = string.Empty };

                        // Every new IPTV service gets exactly one address row here.
                        hotelEntities.SRV_HOTEL_IPTV.Add(iptv);
                        hotelEntities.SaveChanges();

                        // Rewrites the bank rows from the byte-cast Favourites value.
                        if (iptvChannels.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceID, (byte)(iptvChannels.Favourites));
                        }

                    }
                    else
                    {
                        // Remains 0 unless the service is found and saved below.
                        long serviceIDValue = 0;
                        // The channel is updated only if it is in the loaded channelList and in
                        // the database.
                        if (channelList.Any(d => d.chId == iptvChannels.ChannelId))
                        {
                            CHNL _chnl = hotelEntities.CHNLs.SingleOrDefault(d => d.chId == iptvChannels.ChannelId);
                            if (_chnl != null)
                            {
                                // Writes chNum only when it differs from PTC, which must have a
                                // value. An unchanged channel costs no extra save.
                                if (!(_chnl.chNum == iptvChannels.PTC.Value))
                                {
                                    _chnl.chNum = iptvChannels.PTC.Value;
                                    hotelEntities.Entry(_chnl).State = System.Data.Entity.EntityState.Modified;

                                    hotelEntities.SaveChanges();
                                }

                            }
                        }

                        // Updates the service when it is known and found.
                        if (srvList.Any(d => d.srvId == iptvChannels.SRVId))
                        {
                            SRV _srv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == iptvChannels.SRVId);
                            if (_srv != null)
                            {
                                // Unlike the broadcast types, the update also writes srvType and
                                // ipg from the item.
                                _srv.major = iptvChannels.DisplayNumber1;
                                _srv.minor = iptvChannels.DisplayNumber2;
                                _srv.srvName = iptvChannels.ChannelName;
                                _srv.progNum = iptvChannels.ProgramNumber;
                                _srv.srvType = iptvChannels.ServiceType;
                                _srv.hidden = Convert.ToBoolean((iptvChannels.Hidden));
                                _srv.ipg = Convert.ToBoolean((iptvChannels.ProgramGuide));
                                hotelEntities.Entry(_srv).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                                serviceIDValue = _srv.srvId;
                            }
                        }

                        // Updates an existing country row only.
                        if (srvCNTRYList.Any(d => d.srvId == iptvChannels.SRVId))
                        {
                            SRV_CNTRY _tblCntry = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == iptvChannels.SRVId);
                            if (_tblCntry != null)
                            {
                                _tblCntry.cntryId = (iptvChannels.Language);
                                hotelEntities.Entry(_tblCntry).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                            }
                        }

                        // Updates the existing address row in place. A service with no address row
                        // gets none on this path, and SingleOrDefault throws if it has more than
                        // one.
                        if (srvIPTVList.Any(d => d.srvId == iptvChannels.SRVId))
                        {
                            SRV_HOTEL_IPTV iptv = hotelEntities.SRV_HOTEL_IPTV.SingleOrDefault(d => d.srvId == iptvChannels.SRVId);
                            if (iptv != null)
                            {
                                // The address is always rewritten. The port follows the same DRM
                                // rule as on insert.
                                iptv.htlIp = (iptvChannels.Url);

                                if (iptvChannels.DRM == 1)
                                    iptv.htlPort = (iptvChannels.IPPort).ToString();
                                else
                                    iptv.htlPort = string.Empty;

                                hotelEntities.Entry(iptv).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                            }
                        }

                        // Deletes the service's current genres before re-adding them.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var recordGenre = from m in genreList where m.srvId == serviceIDValue select m;
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);
                            hotelEntities.SaveChanges();
                        }

                        // Re-adds the item's genres.
                        if (iptvChannels.GenreList != null && iptvChannels.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in iptvChannels.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceIDValue;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Rewrites the favourites.
                        if (iptvChannels.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte)(iptvChannels.Favourites));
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
        /// Does nothing, matching GetAirExternal.
        /// </summary>
        public override void SaveAirExternal(List<TizenChannelMapEntity> channelMapEntityColl)
        {
        }

        /// <summary>
        /// The chType 11 counterpart for TizenATSCExternal items. New channels use DisplayNumber as
        /// chNum, with fixed -1 for freq and mod. The new service copies DisplayNumber into progNum
        /// and parses srcType from Source. Updates touch only major, name and hidden, as in the
        /// analog methods.
        /// </summary>
        public override void SaveCableExternal(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            try
            {
                // Casts every item to TizenATSCExternal, throwing before any write on a mismatch.
                List<TizenATSCExternal> atvCollection = channelMapEntityColl.ConvertAll(new Converter<TizenChannelMapEntity, TizenATSCExternal>(b => (TizenATSCExternal)b));

                // Undoes the name swap done by GetCableExternal.
                foreach (TizenATSCExternal analog in atvCollection)
                {
                    if (analog.ChannelName != null && analog.ChannelName.Trim() != string.Empty)
                    {
                        // Keeps the original bytes in tmp for the loop.
                        byte[] tmp = Encoding.Unicode.GetBytes(analog.ChannelName);
                        byte[] result = Encoding.Unicode.GetBytes(analog.ChannelName);

                        // Swaps each byte pair.
                        for (int j = 0; j < tmp.Length; j += 2)
                        {
                            result[j] = tmp[j + 1];
                            result[j + 1] = tmp[j];
                        }
                        // Stores the trimmed, swapped name on the caller's item.
                        string text = Encoding.Unicode.GetString(result);
                        analog.ChannelName = text.Trim(new char[] { '\0' });
                    }
                }

                // Existing chType 11 services.
                List<SRV> lstExternalCable = (from a in channelList.Join(srvList, channels => channels.chId, srv => srv.chId, (channels, srv) => new { channels, srv }).Where(a => a.channels.chType == 11)
                                              select a.srv).ToList();

                // Those no item refers to by SRVId.
                List<SRV> srvIdRemList = lstExternalCable.Where(m => !atvCollection.Any(d => d.SRVId == m.srvId)).ToList();

                // Deletes only when some service is dropped.
                if (srvIdRemList != null && srvIdRemList.Count() > 0)
                {
                    // Marks dependent rows of the dropped services.
                    var recordISDB = from m in srvISDBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ISDB.RemoveRange(recordISDB);

                    // Genre links of the dropped services.
                    var recordGenre = from m in genreList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);

                    // Favourite rows of the dropped services.
                    var recordFav = from m in srvFAVList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_FAV.RemoveRange(recordFav);

                    // Extension rows of the dropped services.
                    var recordDVBExt = from m in srvDVBExtList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB_EXT.RemoveRange(recordDVBExt);

                    // DVB rows of the dropped services.
                    var recordDVB = from m in srvDVBList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_DVB.RemoveRange(recordDVB);

                    // Country rows of the dropped services.
                    var recordCntry = from m in srvCNTRYList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_CNTRY.RemoveRange(recordCntry);

                    // Bank rows of the dropped services.
                    var recordBank = from m in srvBankList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_BANK.RemoveRange(recordBank);

                    // ATSC rows of the dropped services.
                    var recordAtsc = from m in srvATSClList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ATSC.RemoveRange(recordAtsc);

                    // Analog rows of the dropped services.
                    var recordAnl = from m in srvAnlList where srvIdRemList.Any(d => d.srvId == m.srvId) select m;
                    hotelEntities.SRV_ANL.RemoveRange(recordAnl);

                    // Channels of the dropped services, checked after the save.
                    var recordSrv = from m in channelList where srvIdRemList.Any(d => d.chId == m.chId) select m;

                    // Deletes the services and commits the batch.
                    hotelEntities.SRVs.RemoveRange(srvIdRemList);
                    hotelEntities.SaveChanges();
                    // Removes channels with no service left in the database.
                    foreach (var record in recordSrv)
                    {
                        if (!(hotelEntities.SRVs.Any(d => d.chId == record.chId)))
                        {
                            hotelEntities.CHNLs.Remove(record);
                        }
                    }
                    // Commits the channel removals.
                    hotelEntities.SaveChanges();
                    
                }

                // Inserts or updates each external item.
                foreach (TizenATSCExternal atscExt in atvCollection)
                {
                    // A 0 in either id means a new channel and service.
                    if (atscExt.ChannelId == 0 || atscExt.SRVId == 0)
                    {
                        // New chType 11 channel. chNum comes from DisplayNumber, which must have a
                        // value or .Value throws. lna, dig and groupId are not assigned here.
                        CHNL _chnl = new CHNL();
                        _chnl.chType = 11;
                        _chnl.chNum = atscExt.DisplayNumber.Value;

                        _chnl.srvProfile = 0;
                        _chnl.freq = -1;
                        _chnl.band = -1;
                        _chnl.mod = -1;
                        _chnl.sr = 65535;
                        _chnl.pol = -1;

                        // Saved to obtain chId.
                        hotelEntities.CHNLs.Add(_chnl);
                        hotelEntities.SaveChanges();
                        long maxChannelId = _chnl.chId;

                        // New service whose major and progNum both take DisplayNumber, with minor
                        // 0.
                        SRV _service = new SRV();

                        _service.chId = maxChannelId;
                        _service.major = atscExt.DisplayNumber;
                        _service.minor = 0;
                        _service.progNum = atscExt.DisplayNumber;
                        _service.srvType = -1;
                        _service.srvName = atscExt.ChannelName;
                        // Parses the Source string back into srcType, the reverse of the ToString
                        // in GetCableExternal. A null Source gives 0, and text that is not a
                        // number throws FormatException.
                        _service.srcType = Convert.ToInt16(atscExt.Source);
                        _service.hidden = Convert.ToBoolean((atscExt.Hidden));
                        _service.tsid = 65535;
                        _service.vidEncType = -1;
                        _service.vidPid = 65535;
                        _service.pcr = 65535;
                        _service.lockMode = false;
                        _service.mem = true;
                        _service.memBySI = true;
                        _service.elim = false;
                        _service.hideGuide = false;
                        _service.srv3d = false;
                        _service.scrambled = false;
                        _service.scrmInPMT = false;
                        _service.numSel = true;
                        _service.plpId = 65535;
                        _service.cacheId = 0;
                        _service.resInfoType = -1;
                        _service.resInfoWidth = -1;
                        _service.resInfoHeight = -1;
                        _service.resInfoFrNum = -1;
                        _service.resInfoFrDenom = false;
                        _service.htlProgType = -1;
                        _service.modifiedByUser = false;
                        _service.caSrvType = 0;
                        _service.caDevType = -1;
                        _service.ipg = false;
                        _service.isAtscUHD = 0;


                        // Saved so srvId is known.
                        hotelEntities.SRVs.Add(_service);
                        hotelEntities.SaveChanges();
                        long serviceID = _service.srvId;

                        // Adds a country row unless Language is 255.
                        if (atscExt.Language != 255)
                        {
                            SRV_CNTRY _tblCntry = new SRV_CNTRY();

                            _tblCntry.srvId = serviceID;
                            _tblCntry.cntryId = (atscExt.Language);

                            hotelEntities.SRV_CNTRY.Add(_tblCntry);
                            hotelEntities.SaveChanges();
                        }

                        // One genre row per listed id.
                        if (atscExt.GenreList != null && atscExt.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in atscExt.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceID;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }
                        // Rewrites the bank rows, even though GetCableExternal never fills
                        // Favourites from them.
                        if (atscExt.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceID, (byte)(atscExt.Favourites));
                        }

                    }
                    else
                    {

                        // Stays 0 if the service is not found.
                        long serviceIDValue = 0;
                        // Updates the service if it is known and found.
                        if (srvList.Any(d => d.srvId == atscExt.SRVId))
                        {
                            SRV _srv = hotelEntities.SRVs.SingleOrDefault(d => d.srvId == atscExt.SRVId);
                            if (_srv != null)
                            {
                                // Only major, name and hidden change. srcType and progNum keep
                                // their stored values.
                                _srv.major = atscExt.DisplayNumber;
                                _srv.srvName = atscExt.ChannelName;
                                _srv.hidden = Convert.ToBoolean((atscExt.Hidden));
                                hotelEntities.Entry(_srv).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                                serviceIDValue = _srv.srvId;
                            }
                        }

                        // Updates an existing country row only.
                        if (srvCNTRYList.Any(d => d.srvId == atscExt.SRVId))
                        {
                            SRV_CNTRY _tblCntry = hotelEntities.SRV_CNTRY.SingleOrDefault(d => d.srvId == atscExt.SRVId);
                            if (_tblCntry != null)
                            {
                                _tblCntry.cntryId = (atscExt.Language);
                                hotelEntities.Entry(_tblCntry).State = System.Data.Entity.EntityState.Modified;

                                hotelEntities.SaveChanges();
                            }
                        }

                        // Clears the current genres first.
                        if (genreList.Any(m => m.srvId == serviceIDValue))
                        {
                            var recordGenre = from m in genreList where m.srvId == serviceIDValue select m;
                            hotelEntities.SRV_HOTEL_GENRE.RemoveRange(recordGenre);
                            hotelEntities.SaveChanges();
                        }

                        // Then adds the item's genres.
                        if (atscExt.GenreList != null && atscExt.GenreList.GenreCollection.Count() > 0)
                        {
                            foreach (int i in atscExt.GenreList.GenreCollection)
                            {
                                SRV_HOTEL_GENRE _tblGenre = new SRV_HOTEL_GENRE();

                                _tblGenre.srvId = serviceIDValue;
                                _tblGenre.htGnrId = (i);

                                hotelEntities.SRV_HOTEL_GENRE.Add(_tblGenre);
                                hotelEntities.SaveChanges();
                            }
                        }

                        // Rewrites the bank rows.
                        if (atscExt.Favourites >= 0)
                        {
                            InsertReocrdInBank(serviceIDValue, (byte)(atscExt.Favourites));
                        }


                    }
                    
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Replaces one service's bank rows with the banks encoded in favourites, the inverse of
        /// GetFavouriteValue for values 1 to 7. Rows already listed in srvBankList are deleted and
        /// saved first. Then 0 adds nothing, 1 to 7 add one row per set bit (1 gives bank 1, 2
        /// gives bank 2, 4 gives bank 3), and any larger value adds a single row whose bankId is
        /// the value itself. Example: 6 adds banks 2 and 3, and 9 adds bank 9.
        /// </summary>
        private void InsertReocrdInBank(long serviceId, byte favourites)
        {

            try
            {
                // The value the switch below selects on.
                byte fav = favourites;

                // Removes and commits the service's existing bank rows, if srvBankList has any,
                // before the new ones are added.
                if (srvBankList.Any(m => m.srvId == serviceId))
                {
                    var recordBank = from m in srvBankList where m.srvId == serviceId select m;
                    hotelEntities.SRV_BANK.RemoveRange(recordBank);
                    hotelEntities.SaveChanges();
                }

                // A value of 0 leaves the service with no bank rows after the delete above.
                if (favourites != 0)
                {
                    switch (fav)
                    {
                        // Values 1 and 2 each name a single bank whose id equals the value.
                        case 1:
                            {
                                SRV_BANK _tblBank = new SRV_BANK();

                                _tblBank.srvId = serviceId;
                                _tblBank.bankId = (fav);

                                hotelEntities.SRV_BANK.Add(_tblBank);
                                hotelEntities.SaveChanges(); break;
                            }
                        // Bit 2 alone: bank 2.
                        case 2:
                            {
                                SRV_BANK _tblBank = new SRV_BANK();

                                _tblBank.srvId = serviceId;
                                _tblBank.bankId = (fav);

                                hotelEntities.SRV_BANK.Add(_tblBank);
                                hotelEntities.SaveChanges(); break;
                            }
                        // 3 is bits 1 and 2: banks 1 and 2, saved together.
                        case 3:
                            {
                                SRV_BANK bank = new SRV_BANK { srvId = serviceId, bankId = (1) };
                                hotelEntities.SRV_BANK.Add(bank);

                                bank = new SRV_BANK { srvId = serviceId, bankId = (2) };
                                hotelEntities.SRV_BANK.Add(bank);
                                hotelEntities.SaveChanges(); break;
                            }
                        // Bit 4 alone is bank 3, not bank 4. GetFavouriteValue maps bank 3 back to
                        // 4.
                        case 4:
                            {
                                SRV_BANK _tblBank = new SRV_BANK();

                                _tblBank.srvId = serviceId;
                                _tblBank.bankId = 3;

                                hotelEntities.SRV_BANK.Add(_tblBank);
                                hotelEntities.SaveChanges(); break;
                            }
                        // 5 is bits 1 and 4: banks 1 and 3.
                        case 5:
                            {
                                SRV_BANK bank = new SRV_BANK { srvId = serviceId, bankId = (1) };
                                hotelEntities.SRV_BANK.Add(bank);

                                bank = new SRV_BANK { srvId = serviceId, bankId = (3) };
                                hotelEntities.SRV_BANK.Add(bank);
                                hotelEntities.SaveChanges(); break;
                            }
                        // 6 is bits 2 and 4: banks 2 and 3.
                        case 6:
                            {
                                SRV_BANK bank = new SRV_BANK { srvId = serviceId, bankId = (2) };
                                hotelEntities.SRV_BANK.Add(bank);

                                bank = new SRV_BANK { srvId = serviceId, bankId = (3) };
                                hotelEntities.SRV_BANK.Add(bank);
                                hotelEntities.SaveChanges(); break;
                            }
                        // 7 sets all three bits: banks 1, 2 and 3, in one SaveChanges.
                        case 7:
                            {
                                SRV_BANK bank = new SRV_BANK { srvId = serviceId, bankId = 1 };
                                hotelEntities.SRV_BANK.Add(bank);

                                bank = new SRV_BANK { srvId = serviceId, bankId = 2 };
                                hotelEntities.SRV_BANK.Add(bank);

                                bank = new SRV_BANK { srvId = serviceId, bankId = 3 };
                                hotelEntities.SRV_BANK.Add(bank);
                                hotelEntities.SaveChanges(); break;
                            }
                        // Values above 7 are stored unchanged as a single bankId. Read back, such
                        // a bank counts as bit 4 in GetFavouriteValue.
                        default:
                            {
                                SRV_BANK _tblBank = new SRV_BANK();

                                _tblBank.srvId = serviceId;
                                _tblBank.bankId = (fav);

                                hotelEntities.SRV_BANK.Add(_tblBank);
                                hotelEntities.SaveChanges(); break;
                            }
                    }
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Folds a service's bank ids into a 3-bit value. Bank 1 sets 1, bank 2 sets 2, and any
        /// other id sets 4. Each flag is set, not counted, so repeats change nothing. Examples:
        /// banks {3, 1, 3} give 1 + 0 + 4 = 5, and banks {2, 7} give 2 + 4 = 6. An empty list gives
        /// 0, and an exception inside the try also leaves 0 as the result.
        /// </summary>
        private int GetFavouriteValue(List<long> lstBank)
        {
            int favBank = 0; 
            try
            {
                // One flag per bit, each either 0 or 1.
                int val1 = 0;
                int val2 = 0;
                int val3 = 0;

                foreach (long item in lstBank)
                {
                    // Every id other than 1 and 2 lands on the same flag. Bank 3 and bank 9
                    // therefore both come back as 4.
                    if (item == 1)
                        val1 = 1;
                    else if (item == 2)
                        val2 = 1;
                    else
                        val3 = 1;
                }
                // Weights the flags as bits 1, 2 and 4, giving a result from 0 to 7.
                favBank = val1 + val2 * 2 + val3 * 4;
            }
            catch { }
            return favBank;
        }

    }
}
