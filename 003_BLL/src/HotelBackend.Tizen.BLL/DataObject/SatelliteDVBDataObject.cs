/*
 * Defines the satellite, DVB service and related entity classes, an Entity Framework context over
 * the satellite sets, and a data object that copies tuning data between SAT_TP/SAT rows and
 * TizenDVBSatellite channel entries. GetSatellite reads the lists the base class holds (satTPList,
 * satList) and fills each entry from the SAT_TP row whose tpId equals its ChannelNum.
 * SaveSatellite goes the other way: for entries not yet tied to a channel or service, it finds or
 * inserts a SAT row by name, inserts a SAT_TP row, and writes the new tpId back into ChannelNum.
 * That write-back is what lets a later GetSatellite call find the row again.
 */
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Entity holding a provId and provName, with the SRV_DVB rows whose own provId and PROV
    /// navigation point at it.
    /// </summary>
    public class PROV
    {

        public PROV()
        {
            // Starting with an empty set means code can add to SRV_DVB on a new PROV without a
            // null check.
            this.SRV_DVB = new HashSet<SRV_DVB>();
        }



        public long provId { get; set; }

        public string provName { get; set; }

        public Nullable<long> recState { get; set; }


        /// <summary>
        /// Marked virtual so Entity Framework proxies can override it for lazy loading; the same
        /// pattern holds for every navigation property below.
        /// </summary>
        public virtual ICollection<SRV_DVB> SRV_DVB { get; set; }

    }
}
namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Satellite row that SAT_HS and SAT_TP rows reference through satId; SaveSatellite matches it
    /// by satName and creates new ones with satDir -1 and satPos 0.
    /// </summary>
    public class SAT
    {

        public SAT()
        {
            // Both child collections start empty, so they are never null on an instance built with
            // this constructor.
            this.SAT_HS = new HashSet<SAT_HS>();
            this.SAT_TP = new HashSet<SAT_TP>();
        }



        public long satId { get; set; }

        public string satName { get; set; }

        public Nullable<long> satDir { get; set; }

        public Nullable<long> satPos { get; set; }

        public Nullable<long> recState { get; set; }


        public virtual ICollection<SAT_HS> SAT_HS { get; set; }

        public virtual ICollection<SAT_TP> SAT_TP { get; set; }


    }

    /// <summary>
    /// Database-first context exposing four sets: SATs, SAT_HS, SAT_HT and SAT_TP.
    /// </summary>
    public class satEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look up a connection string called satEntities
        /// in the application configuration and fail if it is missing.
        /// </summary>
        public satEntities()
            : base("name=satEntities")
        {

        }

        /// <summary>
        /// Passes the caller's string straight to DbContext, which accepts either a full connection
        /// string or a "name=" reference.
        /// </summary>
        public satEntities(string conn)
            : base(conn)
        {

        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {

            // Throwing here stops Entity Framework from building the model by Code First
            // conventions, so the mapping must come from the model metadata named in the
            // connection string.
            throw new UnintentionalCodeFirstException();

        }


        /// <summary>
        /// Plural name here, while the other three sets keep the entity name.
        /// </summary>
        public virtual DbSet<SAT> SATs { get; set; }

        public virtual DbSet<SAT_HS> SAT_HS { get; set; }

        public virtual DbSet<SAT_HT> SAT_HT { get; set; }

        public virtual DbSet<SAT_TP> SAT_TP { get; set; }

    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    /// <summary>
    /// Gets satList, satTPList and satEntities from AbstractSatelliteDataObject, so those must
    /// already be set up by the base constructor before either method runs.
    /// </summary>
    public class SatelliteDVBDataObject : AbstractSatelliteDataObject
    {
        public SatelliteDVBDataObject(string conn) : base(conn) { }

        /// <summary>
        /// Updates the passed entries in place and also returns them; entries with no matching
        /// SAT_TP row come back unchanged.
        /// </summary>
        public override List<TizenChannelMapEntity> GetSatellite(List<TizenChannelMapEntity> channelMapEntityColl) 
        {
            // Each element must really be a TizenDVBSatellite, or the cast throws
            // InvalidCastException before any entry is touched; the new list holds the same
            // objects, not copies.
            List<TizenDVBSatellite> dvbColl=channelMapEntityColl.ConvertAll(b => (TizenDVBSatellite)b);
            List<TizenChannelMapEntity> output = new List<TizenChannelMapEntity>();
            try
            {
                foreach (TizenDVBSatellite dvb in dvbColl)
                {
                    // ChannelNum holds a SAT_TP key here, as written by SaveSatellite; if several
                    // rows shared a tpId, only the first would be used.
                    var satRecord = satTPList.Where(d => d.tpId == dvb.ChannelNum).FirstOrDefault();
                    if (satRecord != null)
                    {
                        // The stored frequency is 1000 times the entry's value, so a tpFreq of
                        // 11727000 becomes 11727.0; the divisor is a float, so the result is
                        // single precision.
                        dvb.Frequency = satRecord.tpFreq/1000.0f;
                        dvb.SymbolRate = satRecord.tpSr;
                        dvb.Polarization = (int)(satRecord.tpPol);
                        // With a null tpFec the entry's existing FEC value is kept.
                        if (satRecord.tpFec.HasValue)
                            dvb.FEC = (int)satRecord.tpFec.Value;
                        // The name is copied only when the SAT_TP row's satId matches a satellite
                        // in satList; otherwise SatelliteName keeps whatever the caller set.
                        if (satList.Any(d => d.satId == satRecord.satId))
                        {
                            SAT satelliteRecord = satList.Where(d => d.satId == satRecord.satId).FirstOrDefault();
                            if(satelliteRecord != null)
                            dvb.SatelliteName = satelliteRecord.satName;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace, so the
                // catch changes nothing for callers.
                throw;
            }
            // Converting back is only an upcast of the same instances, so the caller's own list
            // already shows every change made above.
            output = dvbColl.ConvertAll<TizenChannelMapEntity>(d => d);
            return output;

        }

        /// <summary>
        /// Entries that already have both a ChannelId and an SRVId are skipped entirely; only the
        /// others get rows written.
        /// </summary>
        public override void SaveSatellite(List<TizenChannelMapEntity> channelMapEntityColl)
        {
            // Same cast rule as in GetSatellite: any element that is not a TizenDVBSatellite makes
            // the whole call throw before anything is saved.
            List<TizenDVBSatellite> dvbColl = channelMapEntityColl.ConvertAll(b => (TizenDVBSatellite)b);
            try
            {
                foreach (TizenDVBSatellite dvb in dvbColl)
                {
                    // Either id being zero is enough to treat the entry as new.
                    if (dvb.ChannelId == 0 || dvb.SRVId == 0)
                    {
                        // Stays 0 if a name matches in Any but Where then finds nothing, so the
                        // SAT_TP row would be written with satId 0.
                        long satId = 0;
                        // Exact, case-sensitive string equality on the name; the first matching
                        // satellite wins.
                        if (satList.Any(d => d.satName == dvb.SatelliteName))
                        {
                            SAT sat = satList.Where(d => d.satName == dvb.SatelliteName).FirstOrDefault();
                            if (sat != null)
                            {
                                satId = sat.satId;
                            }
                        }
                        else
                        {
                            // The new row takes its key from the caller's SatelliteId rather than
                            // from the database, and satId is set to the same value for the SAT_TP
                            // row below.
                            SAT newSat = new SAT()
                            {
                                satId = dvb.SatelliteId,
                                satName = dvb.SatelliteName,
                                satDir = -1,
                                satPos = 0,
                            };
                            satId = dvb.SatelliteId;
                            satEntities.SATs.Add(newSat);
                            // Saved before the SAT_TP insert so the satellite row exists when the
                            // row that refers to it is written.
                            satEntities.SaveChanges();
                        }
                        // One SAT_TP row is inserted per qualifying entry, even if an identical
                        // row is already stored.
                        SAT_TP newSatTP = new SAT_TP()
                        {
                            satId = satId,
                            tpFreq = (long)(dvb.Frequency * 1000),
                            tpPol = dvb.Polarization,
                            tpFec = dvb.FEC,
                            tpSr = dvb.SymbolRate,
                        };
                        satEntities.SAT_TP.Add(newSatTP);
                        // Saving each row on its own puts any key the store generates on newSatTP
                        // before the next line reads it.
                        satEntities.SaveChanges();
                        // Overwrites ChannelNum with the new row key, which is the value
                        // GetSatellite later matches against tpId.
                        dvb.ChannelNum = newSatTP.tpId;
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

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Row joining an hsPkgId to an optional satellite through satId and the SAT navigation, which
    /// is the inverse of SAT.SAT_HS.
    /// </summary>
    public class SAT_HS
    {
        public long shsId { get; set; }

        public long hsPkgId { get; set; }

        public Nullable<long> satId { get; set; }

        public Nullable<long> recState { get; set; }


        public virtual SAT SAT { get; set; }

    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Row joining an htPkgId to an optional SAT_TP row through tpId, with a tpPrior value; the
    /// inverse of SAT_TP.SAT_HT.
    /// </summary>
    public class SAT_HT
    {
        public long shtId { get; set; }

        public long htPkgId { get; set; }

        public Nullable<long> tpId { get; set; }

        public Nullable<long> tpPrior { get; set; }

        public Nullable<long> recState { get; set; }


        public virtual SAT_TP SAT_TP { get; set; }

    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Tuning row read by GetSatellite and written by SaveSatellite; tpFreq, tpSr, tpPol and tpFec
    /// feed Frequency, SymbolRate, Polarization and FEC.
    /// </summary>
    public class SAT_TP
    {

        public SAT_TP()
        {
            this.SAT_HT = new HashSet<SAT_HT>();
        }

        /// <summary>
        /// Matched against TizenDVBSatellite.ChannelNum, and copied into it after each insert.
        /// </summary>
        public long tpId { get; set; }

        public long satId { get; set; }

        /// <summary>
        /// Kept at 1000 times the Frequency value on TizenDVBSatellite, as the two conversions in
        /// SatelliteDVBDataObject show.
        /// </summary>
        public long tpFreq { get; set; }

        /// <summary>
        /// Non-nullable, so SaveSatellite always supplies a value; GetSatellite narrows it to int.
        /// </summary>
        public long tpPol { get; set; }

        public Nullable<long> tpFec { get; set; }

        public Nullable<long> tpSr { get; set; }

        public Nullable<bool> usrTp { get; set; }

        public Nullable<long> recState { get; set; }


        public virtual SAT SAT { get; set; }

        public virtual ICollection<SAT_HT> SAT_HT { get; set; }

    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Row keyed by chId holding the nullable sigStr, sigQa, bitErr and firstSgnlLossTime values,
    /// with a navigation to its CHNL.
    /// </summary>
    public class SGNL
    {
        public long chId { get; set; }

        public Nullable<long> sigStr { get; set; }

        public Nullable<long> sigQa { get; set; }

        public Nullable<long> bitErr { get; set; }

        public Nullable<long> firstSgnlLossTime { get; set; }

        public Nullable<long> recState { get; set; }


        public virtual CHNL CHNL { get; set; }
    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Service row tied to a channel by chId, with many nullable attributes and navigations to
    /// per-service detail rows.
    /// </summary>
    public class SRV
    {

        public SRV()
        {
            // All four collection navigations start empty; the single-valued ones below stay null
            // until set or loaded.
            this.SRV_BANK = new HashSet<SRV_BANK>();
            this.SRV_CNTRY = new HashSet<SRV_CNTRY>();
            this.SRV_FAV = new HashSet<SRV_FAV>();
            this.SRV_HOTEL_GENRE = new HashSet<SRV_HOTEL_GENRE>();
        }

        public long srvId { get; set; }

        public long chId { get; set; }

        public Nullable<long> major { get; set; }

        public Nullable<long> minor { get; set; }

        public Nullable<long> progNum { get; set; }

        public string srvName { get; set; }

        public Nullable<long> srvType { get; set; }

        public Nullable<long> tsid { get; set; }

        public Nullable<long> vidEncType { get; set; }

        public Nullable<long> vidPid { get; set; }

        public Nullable<long> pcr { get; set; }

        public Nullable<bool> lockMode { get; set; }

        public Nullable<bool> mem { get; set; }

        public Nullable<bool> memBySI { get; set; }

        public Nullable<bool> elim { get; set; }

        public Nullable<bool> hideGuide { get; set; }

        public Nullable<bool> hidden { get; set; }

        public Nullable<bool> srv3d { get; set; }

        public Nullable<bool> scrambled { get; set; }

        public Nullable<bool> scrmInPMT { get; set; }

        public Nullable<bool> numSel { get; set; }

        public Nullable<long> plpId { get; set; }

        public Nullable<long> cacheId { get; set; }

        public Nullable<long> resInfoType { get; set; }

        public Nullable<long> resInfoWidth { get; set; }

        public Nullable<long> resInfoHeight { get; set; }

        public Nullable<long> resInfoFrNum { get; set; }

        public Nullable<bool> resInfoFrDenom { get; set; }

        public Nullable<long> htlProgType { get; set; }

        public Nullable<bool> modifiedByUser { get; set; }

        public string caDevId { get; set; }

        public Nullable<long> caSrvType { get; set; }

        public Nullable<long> caDevType { get; set; }

        public Nullable<bool> ipg { get; set; }

        public Nullable<long> srcType { get; set; }

        public Nullable<long> isAtscUHD { get; set; }

        public Nullable<bool> defSrv { get; set; }

        public Nullable<bool> sync { get; set; }

        public Nullable<long> recState { get; set; }


        /// <summary>
        /// Single-valued navigations to SRV_ANL, SRV_ATSC, SRV_DVB, SRV_DVB_EXT, SRV_ISDB and
        /// SRV_HOTEL_IPTV; each of those classes has its own srvId and an SRV property pointing
        /// back here.
        /// </summary>
        public virtual CHNL CHNL { get; set; }
        public virtual SRV_ANL SRV_ANL { get; set; }
        public virtual SRV_ATSC SRV_ATSC { get; set; }
        public virtual ICollection<SRV_BANK> SRV_BANK { get; set; }
        public virtual ICollection<SRV_CNTRY> SRV_CNTRY { get; set; }
        public virtual SRV_DVB SRV_DVB { get; set; }
        public virtual SRV_DVB_EXT SRV_DVB_EXT { get; set; }
        public virtual ICollection<SRV_FAV> SRV_FAV { get; set; }
        public virtual ICollection<SRV_HOTEL_GENRE> SRV_HOTEL_GENRE { get; set; }
        public virtual SRV_ISDB SRV_ISDB { get; set; }
        public virtual SRV_HOTEL_IPTV SRV_HOTEL_IPTV { get; set; }
    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Detail row for one SRV, sharing its srvId and reached from SRV.SRV_ANL.
    /// </summary>
    public class SRV_ANL
    {
        public long srvId { get; set; }

        public Nullable<long> mftType { get; set; }

        public Nullable<long> mftFreq { get; set; }

        public Nullable<long> autoColor { get; set; }

        public Nullable<long> colorSys { get; set; }

        public Nullable<long> soundSys { get; set; }

        public Nullable<bool> crossTalkNR { get; set; }

        public Nullable<long> recState { get; set; }


        public virtual SRV SRV { get; set; }

    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Detail row for one SRV, sharing its srvId and reached from SRV.SRV_ATSC.
    /// </summary>
    public class SRV_ATSC
    {
        public long srvId { get; set; }

        public Nullable<long> srcId { get; set; }

        public Nullable<long> subVidPid { get; set; }

        public Nullable<long> subVidEncType { get; set; }

        public Nullable<long> metaDataFormat { get; set; }

        public Nullable<long> streamCnt { get; set; }

        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }
    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Link row with its own srvBankId key joining one srvId to one bankId; a service can have
    /// several through SRV.SRV_BANK.
    /// </summary>
    public class SRV_BANK
    {
        public long srvBankId { get; set; }

        public long srvId { get; set; }

        public long bankId { get; set; }

        public Nullable<long> recState { get; set; }


        public virtual SRV SRV { get; set; }
    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Link row with its own srvCntryId key joining one srvId to one cntryId; collected in
    /// SRV.SRV_CNTRY.
    /// </summary>
    public class SRV_CNTRY
    {
        public long srvCntryId { get; set; }

        public long srvId { get; set; }

        public long cntryId { get; set; }

        public Nullable<long> recState { get; set; }


        public virtual SRV SRV { get; set; }

    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// DVB detail row for one SRV, sharing its srvId, with optional links to a PROV through provId
    /// and to a DEF_AUTH through defAuthId.
    /// </summary>
    public class SRV_DVB
    {
        public long srvId { get; set; }

        public Nullable<long> nid { get; set; }

        public Nullable<long> onid { get; set; }

        public Nullable<long> lcn { get; set; }

        public Nullable<long> hdLcn { get; set; }

        public Nullable<bool> hdSim { get; set; }

        public Nullable<long> srvStat { get; set; }

        public Nullable<long> provId { get; set; }

        public Nullable<long> defAuthId { get; set; }

        public Nullable<long> runSt { get; set; }

        public Nullable<long> eitPf { get; set; }

        public string guid { get; set; }

        public Nullable<long> mltLngSrvNameLang { get; set; }

        public string mltLngSrvName { get; set; }

        public string shrtSrvName { get; set; }

        public Nullable<bool> dataStream { get; set; }

        public Nullable<bool> updByPsi { get; set; }

        public Nullable<long> recState { get; set; }

        public Nullable<long> carouselId { get; set; }


        public virtual DEF_AUTH DEF_AUTH { get; set; }

        public virtual PROV PROV { get; set; }

        public virtual SRV SRV { get; set; }

    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Further DVB detail row for one SRV, sharing its srvId; tgtRegions is kept as a single
    /// string.
    /// </summary>
    public class SRV_DVB_EXT
    {
        public long srvId { get; set; }

        public Nullable<long> hp { get; set; }

        public Nullable<long> rctPid { get; set; }

        public Nullable<long> lockStart { get; set; }

        public Nullable<long> lockEnd { get; set; }

        public string tgtRegions { get; set; }

        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }

    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Row with its own sfavId key placing one srvId at position pos under fav; a service can have
    /// several through SRV.SRV_FAV.
    /// </summary>
    public class SRV_FAV
    {
        public long sfavId { get; set; }

        public long srvId { get; set; }

        public long fav { get; set; }

        public long pos { get; set; }

        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }

    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Link row with its own srvHtGnrId key joining one srvId to one htGnrId; collected in
    /// SRV.SRV_HOTEL_GENRE.
    /// </summary>
    public class SRV_HOTEL_GENRE
    {
        public long srvHtGnrId { get; set; }

        public long srvId { get; set; }

        public long htGnrId { get; set; }

        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }
    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Detail row for one SRV, sharing its srvId; htlPort is stored as a string, not a number.
    /// </summary>
    public class SRV_HOTEL_IPTV
    {
        public long srvId { get; set; }

        public string htlIp { get; set; }

        public string htlPort { get; set; }

        public Nullable<long> recState { get; set; }


        public virtual SRV SRV { get; set; }
    }
}

namespace HotelBackend.Tizen.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Detail row for one SRV, sharing its srvId, with optional logoId and logoVer values.
    /// </summary>
    public class SRV_ISDB
    {
        public long srvId { get; set; }

        public Nullable<long> logoId { get; set; }

        public Nullable<long> logoVer { get; set; }

        public Nullable<long> recState { get; set; }


        public virtual SRV SRV { get; set; }

    }
}
