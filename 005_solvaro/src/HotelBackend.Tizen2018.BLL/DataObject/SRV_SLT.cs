/*
 * Row attached to one SRV whose columns are mostly required. Only vidDstIpAddr, vidDstPort,
 * llsGroupId and recState are nullable. srcIpAddr and dstIpAddr are stored as longs, while
 * glSrvId, srvCap, iNetUrl and iconPath are strings.
 */
using System;

namespace HotelBackend.Tizen2018.BLL.DataObject
{
    public class SRV_SLT
    {
        public long srvId { get; set; }
        public string glSrvId { get; set; }
        public long seqNum { get; set; }
        /// <summary>
        /// The @ escapes the C# keyword, so the property can be named protected.
        /// </summary>
        public bool @protected { get; set; }
        public long srvCat { get; set; }
        public bool bbAcc { get; set; }
        public string srvCap { get; set; }
        public bool flagAtsc3 { get; set; }
        public long videoId { get; set; }
        public long prtc { get; set; }
        public long majorPrtcVer { get; set; }
        public long minorPrtcVer { get; set; }
        public long udpPort { get; set; }
        public long srcIpAddr { get; set; }
        public long dstIpAddr { get; set; }
        public string iNetUrl { get; set; }
        public long urlType { get; set; }
        public string iconPath { get; set; }
        public Nullable<long> vidDstIpAddr { get; set; }
        public Nullable<long> vidDstPort { get; set; }
        public Nullable<long> llsGroupId { get; set; }
        public Nullable<long> recState { get; set; }

        public virtual SRV SRV { get; set; }
    }
}
