/*
 * Base classes that open the hotel and satellite SQLite databases through Entity Framework. At
 * construction they load every table into in-memory lists and declare the per-source get and save
 * operations that subclasses implement. The file also holds two entity classes. Each instance owns
 * one context, which is built in the constructor, used by the members and disposed by
 * CloseConnection. After that the context field is null and no other member can use it. Change
 * detection is off, so any code that edits entities must mark them modified before saving, as
 * UpdateWithUniqueChacheId does.
 */
#pragma warning disable 1591

namespace HotelBackend.Tizen.BLL.DataObject
{
    using HotelBackend.Tizen.Entity;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using HotelBackend.Tizen.BLL;
    using System.Data.Entity.Core.EntityClient;


    /// <summary>
    /// Subclasses get the open hotel context, and a snapshot of every hotel table, through the
    /// protected fields.
    /// </summary>
    public abstract class AbstractDataObject
    {
        protected hotelEntities hotelEntities;

        /// <summary>
        /// Each list is a snapshot taken once in the constructor; rows written to the database
        /// afterwards are not added to it.
        /// </summary>
        protected List<CHNL> channelList;
        protected List<DEF_AUTH> defAuthList;
        protected List<PROV> provsList;
        protected List<SGNL> sgnlsList;
        protected List<SRV> srvList;
        protected List<SRV_ANL> srvAnlList;
        protected List<SRV_ATSC> srvATSClList;
        protected List<SRV_BANK> srvBankList;
        protected List<SRV_CNTRY> srvCNTRYList;
        protected List<SRV_DVB> srvDVBList;
        protected List<SRV_DVB_EXT> srvDVBExtList;
        protected List<SRV_FAV> srvFAVList;
        protected List<SRV_HOTEL_GENRE> genreList;
        protected List<SRV_ISDB> srvISDBList;
        protected List<SRV_HOTEL_IPTV> srvIPTVList;

        /// <summary>
        /// Per-instance builder, used only in the constructor to compose the Entity Framework
        /// connection string.
        /// </summary>
        EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();

        public AbstractDataObject(string connection)
        {
            try
            {
                entityBuilder.Provider = "System.Data.SQLite.EF6";
                entityBuilder.Metadata = "res://*/DataObject.Hotel.csdl|res://*/DataObject.Hotel.ssdl|res://*/DataObject.Hotel.msl";
                entityBuilder.ProviderConnectionString = connection;

                hotelEntities = new hotelEntities(entityBuilder.ToString());
                // With automatic change detection off, SaveChanges does not notice property edits
                // on loaded entities unless the entry state is set explicitly; validation on save
                // is skipped too.
                hotelEntities.Configuration.AutoDetectChangesEnabled = false;
                hotelEntities.Configuration.ValidateOnSaveEnabled = false;

                // All tables are read eagerly here, so construction time grows with database size,
                // and a missing or incompatible table makes the constructor fail.
                channelList = hotelEntities.CHNLs.ToList();
                defAuthList = hotelEntities.DEF_AUTH.ToList();
                provsList = hotelEntities.PROVs.ToList();
                sgnlsList = hotelEntities.SGNLs.ToList();
                srvList = hotelEntities.SRVs.ToList();
                srvAnlList = hotelEntities.SRV_ANL.ToList();
                srvATSClList = hotelEntities.SRV_ATSC.ToList();
                srvBankList = hotelEntities.SRV_BANK.ToList();
                srvCNTRYList = hotelEntities.SRV_CNTRY.ToList();
                srvDVBList = hotelEntities.SRV_DVB.ToList();
                srvDVBExtList = hotelEntities.SRV_DVB_EXT.ToList();
                srvFAVList = hotelEntities.SRV_FAV.ToList();
                genreList = hotelEntities.SRV_HOTEL_GENRE.ToList();
                srvISDBList = hotelEntities.SRV_ISDB.ToList();
                srvIPTVList = hotelEntities.SRV_HOTEL_IPTV.ToList();
            }
            catch (Exception)
            {
                // The rethrow keeps the original exception and stack, so the caller sees the
                // Entity Framework or SQLite error unchanged.
                throw;
            }
        }

        /// <summary>
        /// Each Get method returns the channel map for one source type, and the matching Save
        /// method below writes that source's list back; the subclass decides how the rows are
        /// mapped.
        /// </summary>
        public abstract List<TizenChannelMapEntity> GetATV();
        public abstract List<TizenChannelMapEntity> GetDTV();
        public abstract List<TizenChannelMapEntity> GetCATV();
        public abstract List<TizenChannelMapEntity> GetCDTV();
        public abstract List<TizenChannelMapEntity> GetSDTV();
        public abstract List<TizenChannelMapEntity> GetIPTV();
        public abstract List<TizenChannelMapEntity> GetAirExternal();
        public abstract List<TizenChannelMapEntity> GetCableExternal();

        public abstract void SaveATV(List<TizenChannelMapEntity> channelMapEntityColl);
        public abstract void SaveDTV(List<TizenChannelMapEntity> channelMapEntityColl);
        public abstract void SaveCATV(List<TizenChannelMapEntity> channelMapEntityColl);
        public abstract void SaveCDTV(List<TizenChannelMapEntity> channelMapEntityColl);
        public abstract void SaveSDTV(List<TizenChannelMapEntity> channelMapEntityColl);
        public abstract void SaveIPTV(List<TizenChannelMapEntity> channelMapEntityColl);
        public abstract void SaveAirExternal(List<TizenChannelMapEntity> channelMapEntityColl);
        public abstract void SaveCableExternal(List<TizenChannelMapEntity> channelMapEntityColl);

        /// <summary>
        /// Disposing the context, then forcing a collection and waiting for finalizers, lets
        /// objects still holding the database file finish their cleanup before the method returns.
        /// On a second call the field is already null; the resulting exception is swallowed by the
        /// empty catch, so repeated calls do no harm.
        /// </summary>
        public void CloseConnection()
        {
            // To close the database file
            try
            {
                hotelEntities.Dispose();
                hotelEntities = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Reloads all SRV rows from the database rather than from srvList and numbers their
        /// cacheId 1, 2, 3… in the order the query returns them, so three rows get 1, 2 and 3. Each
        /// row is marked Modified because change detection is off; without that step SaveChanges
        /// would write nothing. This must run before CloseConnection.
        /// </summary>
        public void UpdateWithUniqueChacheId()
        {
            var resultList = hotelEntities.SRVs.ToList();
            int cacheId = 1;
            resultList.ForEach(delegate(SRV row) { row.cacheId = (long)cacheId++; hotelEntities.Entry<SRV>(row).State = System.Data.Entity.EntityState.Modified; });
            int count = hotelEntities.SaveChanges();
        }
    }


    /// <summary>
    /// Same pattern for the satellite database: it owns its own context and snapshots the SAT,
    /// SAT_HS, SAT_HT and SAT_TP tables.
    /// </summary>
    public abstract class AbstractSatelliteDataObject
    {
        protected satEntities satEntities;

        protected List<SAT> satList;
        protected List<SAT_HS> satHSList;
        protected List<SAT_HT> satHTList;
        protected List<SAT_TP> satTPList;

        EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();

        public AbstractSatelliteDataObject(string connection)
        {
            try
            {
                entityBuilder.Provider = "System.Data.SQLite.EF6";
                entityBuilder.Metadata = "res://*/DataObject.Satellite.csdl|res://*/DataObject.Satellite.ssdl|res://*/DataObject.Satellite.msl";
                entityBuilder.ProviderConnectionString = connection;

                satEntities = new satEntities(entityBuilder.ToString());
                satEntities.Configuration.AutoDetectChangesEnabled = false;
                satEntities.Configuration.ValidateOnSaveEnabled = false;

                satList = satEntities.SATs.ToList();
                satHSList = satEntities.SAT_HS.ToList();
                satHTList = satEntities.SAT_HT.ToList();
                satTPList = satEntities.SAT_TP.ToList();
            }
            catch (Exception)
            {
                throw;
               
            }
        }

        /// <summary>
        /// Unlike the hotel getters, GetSatellite takes a channel map list as input and returns
        /// one.
        /// </summary>
        public abstract List<TizenChannelMapEntity> GetSatellite(List<TizenChannelMapEntity> channelMapEntityColl);
        public abstract void SaveSatellite(List<TizenChannelMapEntity> channelMapEntityColl);

        /// <summary>
        /// Same disposal sequence as the hotel class; afterwards satEntities is null.
        /// </summary>
        public void CloseConnection()
        {
            // To close the database file
            try
            {
                satEntities.Dispose();
                satEntities = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch
            {
                // Do nothing
            }
        }
    }


/// <summary>
/// Entity for a CHNL row. The constructor creates an empty HashSet for SRVs, so the services
/// collection never starts as null on a new instance. Nullable properties map to columns that may
/// hold no value.
/// </summary>
public class CHNL
    {
        public CHNL()
        {
            this.SRVs = new HashSet<SRV>();
        }
    
        public long chId { get; set; }
        public long chType { get; set; }
        public long chNum { get; set; }
        public long srvProfile { get; set; }
        public Nullable<long> freq { get; set; }
        public Nullable<long> band { get; set; }
        public Nullable<long> mod { get; set; }
        public Nullable<long> sr { get; set; }
        public Nullable<long> pol { get; set; }
        public Nullable<bool> lna { get; set; }
        public Nullable<bool> dig { get; set; }
        public Nullable<long> groupId { get; set; }
        public Nullable<long> tuneTime { get; set; }
        public string tmccPresData { get; set; }
        public Nullable<long> recState { get; set; }
    
        public virtual SGNL SGNL { get; set; }
        public virtual ICollection<SRV> SRVs { get; set; }
    }


/// <summary>
/// Entity for a DEF_AUTH row; its SRV_DVB collection is likewise created empty in the constructor.
/// </summary>
public class DEF_AUTH
    {
        public DEF_AUTH()
        {
            this.SRV_DVB = new HashSet<SRV_DVB>();
        }
    
        public long defAuthId { get; set; }
        public string defAuth { get; set; }
        public Nullable<long> recState { get; set; }
    
        public virtual ICollection<SRV_DVB> SRV_DVB { get; set; }
    }


}
