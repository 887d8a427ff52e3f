/*
 * Entity row that pairs a required hsPkgId with an optional SAT, reached through the nullable
 * satId.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SAT_HS
    {
        public long shsId { get; set; }
        public long hsPkgId { get; set; }
        public Nullable<long> satId { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SAT SAT { get; set; }
    }
}
