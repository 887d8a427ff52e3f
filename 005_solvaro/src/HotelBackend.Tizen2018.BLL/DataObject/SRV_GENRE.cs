/*
 * Link row that pairs a srvId with a genreId. It has its own srvGenreId and an optional recState.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SRV_GENRE
    {
        public long srvGenreId { get; set; }
        public long srvId { get; set; }
        public long genreId { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }
    }
}
