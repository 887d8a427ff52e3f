/*
 * Row that adds nullable logoId and logoVer values to one SRV, linked by srvId with a
 * back-reference.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SRV_ISDB
    {
        public long srvId { get; set; }
        public Nullable<long> logoId { get; set; }
        public Nullable<long> logoVer { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }
    }
}
