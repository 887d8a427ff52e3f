/*
 * Plain record of public fields with no behavior; copies of it share the T_countryList array,
 * because arrays are reference types.
 */
namespace HotelBackendTool.Entity.Channel
{
    public struct GenreTv
    {
        public int T_Genre;
        public int T_TSId;
        public ushort T_TTPN;
        public byte T_channelType;
        public byte[] T_countryList;
        public ushort T_ptc;
        public byte T_refCount;
        public ushort T_Dummy;
    }
}
