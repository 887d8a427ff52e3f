/*
 * Link row that pairs a srvId with a cntryId. It has its own srvCntryId and an optional recState.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SRV_CNTRY
    {
        public long srvCntryId { get; set; }
        public long srvId { get; set; }
        public long cntryId { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }
    }
}
