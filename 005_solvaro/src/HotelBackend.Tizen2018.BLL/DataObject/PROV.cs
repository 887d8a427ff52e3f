/*
 * Entity row with a long key, a name and a nullable recState, plus the SRV_DVB rows that point to
 * it, held in a set that starts empty.
 */
using System;
using System.Collections.Generic;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class PROV
    {
        public PROV()
        {
            this.SRV_DVB = new HashSet<SRV_DVB>();
        }

        public long provId { get; set; }
        public string provName { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual ICollection<SRV_DVB> SRV_DVB { get; set; }
    }
}
