/*
 * Entity row that attaches five nullable columns plus recState to one SRV, identified by srvId and
 * linked back through SRV.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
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
