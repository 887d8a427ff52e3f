/*
 * Entity row that carries a chId, nullable sigStr, sigQa, bitErr, firstSgnlLossTime and recState
 * values, and a navigation to its CHNL.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SGNL
    {
        public long chId { get; set; }
        public Nullable<long> sigStr { get; set; }
        public Nullable<long> sigQa { get; set; }
        public Nullable<long> bitErr { get; set; }
        public Nullable<long> firstSgnlLossTime { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual CHNL CHNL { get; set; }
    }
}
