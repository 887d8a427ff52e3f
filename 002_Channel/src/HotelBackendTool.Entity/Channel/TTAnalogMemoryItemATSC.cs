/*
 * Public-field value record for one ATSC analog channel entry, with no methods or checks. A
 * default instance has every number at zero and t_channelName and t_favoritesOrder null.
 */
namespace HotelBackendTool.Entity.Channel
{
    public struct TTAnalogMemoryItemATSC
    {
        public int RoomType;
        public int channel_id_Map;
        public byte t_antenna;
        public string t_channelName;
        public byte t_colorSystem;
        public byte t_crc;
        public ushort t_dummy_short;
        public byte t_eliminate;
        public byte t_exist;
        public byte t_favorite;
        /// <summary>
        /// Copying the struct copies only the array reference, so both copies change the same
        /// array.
        /// </summary>
        public int[] t_favoritesOrder;
        public byte t_flagCrossTalkNR;
        public float t_frequency;
        public byte t_hotelBank;
        public byte t_hotelProgramType;
        public ushort t_length;
        public byte t_locked;
        public ushort t_majorNumber;
        public byte t_modulationMode;
        /// <summary>
        /// Declared int here, whereas the DVB analog record uses ushort for t_programNumber.
        /// </summary>
        public int t_programNumber;
        public byte t_ptc;
        public byte t_remember;
        public byte t_soundSystem;
        public byte t_type;
    }
}
