/*
 * Small public-field record that pairs a ushort ptc with a float freq, plus freqType and crc
 * bytes.
 */
namespace HotelBackendTool.Entity.Channel
{
    public struct TTPtcStorageElement
    {
        public byte crc;
        public byte dummy;
        public float freq;
        public byte freqType;
        public ushort ptc;
    }
}
