/*
 * Row that pairs a srvId with required fav and pos numbers. It is identified by its own sfavId.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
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
