/*
 * Entity row with a required satId, tpFreq and tpPol, and optional tpFec, tpSr, usrTp and
 * recState. SatelliteDVBDataObject stores tpFreq as the caller's frequency times 1000 and divides
 * it by 1000 when reading it back.
 */
using System;
using System.Collections.Generic;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SAT_TP
    {
        public SAT_TP()
        {
            this.SAT_HT = new HashSet<SAT_HT>();
        }

        public long tpId { get; set; }
        public long satId { get; set; }
        public long tpFreq { get; set; }
        public long tpPol { get; set; }
        public Nullable<long> tpFec { get; set; }
        public Nullable<long> tpSr { get; set; }
        public Nullable<bool> usrTp { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SAT SAT { get; set; }
        public virtual ICollection<SAT_HT> SAT_HT { get; set; }
    }
}
