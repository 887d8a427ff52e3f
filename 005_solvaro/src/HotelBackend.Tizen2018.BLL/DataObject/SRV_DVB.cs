/*
 * Entity row that extends one SRV and carries its srvId. It holds nullable numeric columns and the
 * guid, mltLngSrvName and shrtSrvName strings. Through provId it can point to a PROV, and through
 * defAuthId to a DEF_AUTH. Both ids are nullable, so either link may be absent, and the matching
 * PROV lists this row in its SRV_DVB set.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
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
