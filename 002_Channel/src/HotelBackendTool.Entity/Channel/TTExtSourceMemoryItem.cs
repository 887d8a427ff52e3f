/*
 * Public-field value record for one external-source entry. It shares the name, favorite and bank
 * fields of the channel records but holds no tuning data.
 */
namespace HotelBackendTool.Entity.Channel
{
    public struct TTExtSourceMemoryItem
    {
        public string t_channelName;
        public byte t_crc;
        public byte t_dummy_char;
        public ushort t_dummy_short;
        public byte t_eliminate;
        public byte t_exist;
        public byte t_favorite;
        /// <summary>
        /// Copies of the struct share this array reference.
        /// </summary>
        public int[] t_favoritesOrder;
        public byte t_hotelBank;
        public ushort t_major;
        public ushort t_programNumber;
        public ushort t_ptc;
        public byte t_remembered;
        public byte t_type;
    }
}
