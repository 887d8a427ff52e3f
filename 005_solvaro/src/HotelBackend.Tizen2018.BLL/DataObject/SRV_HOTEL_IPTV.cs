/*
 * Row that gives one SRV an htlIp and an htlPort, both stored as strings, plus an optional
 * recState.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SRV_HOTEL_IPTV
    {
        public long srvId { get; set; }
        public string htlIp { get; set; }
        public string htlPort { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }
    }
}
