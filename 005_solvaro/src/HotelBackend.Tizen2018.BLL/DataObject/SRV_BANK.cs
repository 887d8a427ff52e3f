/*
 * Link row that pairs a srvId with a bankId. It has its own srvBankId and an optional recState.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SRV_BANK
    {
        public long srvBankId { get; set; }
        public long srvId { get; set; }
        public long bankId { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }
    }
}
