/*
 * Entity row that adds six nullable columns and a recState to one SRV. It carries that row's srvId
 * and points back to it through the SRV navigation.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SRV_ANL
    {
        public long srvId { get; set; }
        public Nullable<long> mftType { get; set; }
        public Nullable<long> mftFreq { get; set; }
        public Nullable<long> autoColor { get; set; }
        public Nullable<long> colorSys { get; set; }
        public Nullable<long> soundSys { get; set; }
        public Nullable<bool> crossTalkNR { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }
    }
}
