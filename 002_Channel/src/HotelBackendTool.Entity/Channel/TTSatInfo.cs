/*
 * Public-field record that names one satellite by t_sSatname and t_satelliteId, with
 * t_transponderNo and a byte t_useFlag.
 */
namespace HotelBackendTool.Entity.Channel
{
    public struct TTSatInfo
    {
        public string t_sSatname;
        public int t_satelliteId;
        public int t_transponderNo;
        public byte t_useFlag;
    }
}
