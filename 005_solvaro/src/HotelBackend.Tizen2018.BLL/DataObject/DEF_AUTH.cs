/*
 * Entity row with an id, a text value and a nullable state, linked to many SRV_DVB rows.
 */
namespace HotelBackend.Tizen2018.BLL.DataObject
{
    using System;
    using System.Collections.Generic;
    
    public class DEF_AUTH
    {
        public DEF_AUTH()
        {
            // Starts the collection empty so callers can add to it without a null check.
            this.SRV_DVB = new HashSet<SRV_DVB>();
        }
    
        public long defAuthId { get; set; }
        public string defAuth { get; set; }
        public Nullable<long> recState { get; set; }
    
        public virtual ICollection<SRV_DVB> SRV_DVB { get; set; }
    }
}
