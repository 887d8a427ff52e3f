/*
 * Link row that pairs a srvId with an htGnrId. It has its own srvHtGnrId and an optional recState.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SRV_HOTEL_GENRE
    {
        public long srvHtGnrId { get; set; }
        public long srvId { get; set; }
        public long htGnrId { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }
    }
}
