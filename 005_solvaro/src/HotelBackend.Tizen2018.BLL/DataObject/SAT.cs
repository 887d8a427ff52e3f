/*
 * Entity row with a long key, a name and nullable satDir, satPos and recState, linked to SAT_HS
 * and SAT_TP children. The constructor creates both collections empty, so callers can add children
 * without null checks.
 */
using System;
using System.Collections.Generic;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SAT
    {
        public SAT()
        {
            this.SAT_HS = new HashSet<SAT_HS>();
            this.SAT_TP = new HashSet<SAT_TP>();
        }

        public long satId { get; set; }
        public string satName { get; set; }
        public Nullable<long> satDir { get; set; }
        public Nullable<long> satPos { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual ICollection<SAT_HS> SAT_HS { get; set; }
        public virtual ICollection<SAT_TP> SAT_TP { get; set; }
    }
}
