/*
 * Entity row that adds nullable hp, rctPid, lockStart and lockEnd values and a tgtRegions string
 * to one SRV, with a back-reference.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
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
