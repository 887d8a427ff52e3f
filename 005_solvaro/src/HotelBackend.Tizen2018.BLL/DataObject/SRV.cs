/*
 * Entity row for one SRV record, with a required srvId and chId, a few strings, and a long run of
 * nullable long and bool columns. Related rows attach in two shapes: six single-row extensions and
 * six collections. Each of those related classes carries its own srvId and points back here
 * through an SRV navigation. The CHNL navigation sits beside the scalar chId.
 */
using System;
using System.Collections.Generic;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SRV
    {
        /// <summary>
        /// The six collection navigations start as empty HashSets, so related rows can be added
        /// before anything is loaded. The single-row navigations are left null here.
        /// </summary>
        public SRV()
        {
            this.SRV_BANK = new HashSet<SRV_BANK>();
            this.SRV_CNTRY = new HashSet<SRV_CNTRY>();
            this.SRV_FAV = new HashSet<SRV_FAV>();
            this.SRV_GENRE = new HashSet<SRV_GENRE>();
            this.SRV_HOTEL_GENRE = new HashSet<SRV_HOTEL_GENRE>();
            this.SRV_SLT = new HashSet<SRV_SLT>();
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
        /// <summary>
        /// These flags are Nullable&lt;bool&gt;, so null is a third state separate from false, and
        /// reading .Value on an unset flag throws.
        /// </summary>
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
        public Nullable<long> imclOrder { get; set; }
        public Nullable<long> delSys { get; set; }
        public Nullable<bool> defSrv { get; set; }
        public Nullable<bool> sync { get; set; }
        public Nullable<long> recState { get; set; }

        /// <summary>
        /// The navigations are virtual, so Entity Framework proxies can load them lazily when lazy
        /// loading is enabled.
        /// </summary>
        public virtual CHNL CHNL { get; set; }
        public virtual SRV_ANL SRV_ANL { get; set; }
        public virtual SRV_ATSC SRV_ATSC { get; set; }
        public virtual ICollection<SRV_BANK> SRV_BANK { get; set; }
        public virtual ICollection<SRV_CNTRY> SRV_CNTRY { get; set; }
        public virtual SRV_DVB SRV_DVB { get; set; }
        public virtual SRV_DVB_EXT SRV_DVB_EXT { get; set; }
        public virtual ICollection<SRV_FAV> SRV_FAV { get; set; }
        public virtual ICollection<SRV_GENRE> SRV_GENRE { get; set; }
        public virtual ICollection<SRV_HOTEL_GENRE> SRV_HOTEL_GENRE { get; set; }
        public virtual SRV_HOTEL_IPTV SRV_HOTEL_IPTV { get; set; }
        public virtual SRV_ISDB SRV_ISDB { get; set; }
        public virtual ICollection<SRV_SLT> SRV_SLT { get; set; }
    }
}
