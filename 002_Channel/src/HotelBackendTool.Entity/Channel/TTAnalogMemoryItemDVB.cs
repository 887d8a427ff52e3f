/*
 * Public-field value record for one DVB analog channel entry. Unlike the ATSC analog record, it
 * has no RoomType or channel_id_Map fields, and it adds locked start and end times and service
 * fields.
 */
namespace HotelBackendTool.Entity.Channel
{
    public struct TTAnalogMemoryItemDVB
    {
        public byte crc;
        public byte t_antenna;
        public string t_channelName;
        public byte t_colorSystem;
        public byte t_definedResolution;
        public byte t_dummy_char2;
        public int t_dummy_int;
        public byte t_eliminate;
        public byte t_exist;
        public byte t_favorite;
        /// <summary>
        /// The array is a reference, so a copied struct shares it with the original.
        /// </summary>
        public int[] t_favoritesOrder;
        public float t_frequency;
        public byte t_hotelBank;
        public byte t_hotelProgramType;
        public ushort t_length;
        public byte t_locked;
        /// <summary>
        /// Both locked times are ushort, so each one holds only values from 0 to 65535.
        /// </summary>
        public ushort t_lockedEndTime;
        public ushort t_lockedStartTime;
        public byte t_modulationMode;
        public ushort t_programNumber;
        public byte t_ptc;
        public byte t_remember;
        public byte t_serviceStatus;
        public byte t_serviceType;
        public byte t_soundSystem;
    }
}
