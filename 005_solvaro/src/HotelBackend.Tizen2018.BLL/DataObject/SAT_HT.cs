/*
 * Entity row that ties an htPkgId to an optional SAT_TP through a nullable tpId, with a nullable
 * tpPrior and recState.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SAT_HT
    {
        public long shtId { get; set; }
        public long htPkgId { get; set; }
        public Nullable<long> tpId { get; set; }
        public Nullable<long> tpPrior { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SAT_TP SAT_TP { get; set; }
    }
}
