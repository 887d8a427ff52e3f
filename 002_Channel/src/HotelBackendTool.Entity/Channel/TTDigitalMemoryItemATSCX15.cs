/*
 * Public-field value record with the same fields, in the same order and with the same types, as
 * TTDigitalMemoryItemATSC, followed by t_dvbt_PLP_Id and ten ushort reserved fields. The two
 * structs are still separate types, and no conversion between them is shown, so moving data from
 * one to the other has to be done field by field.
 */
namespace HotelBackendTool.Entity.Channel
{
    public struct TTDigitalMemoryItemATSCX15
    {
        public int RoomType;
        public int channel_id_Map;
        public byte t_antenna;
        public string t_channelName;
        public byte t_crc;
        public byte t_definedResolution;
        public byte t_eliminate;
        public byte t_exist;
        public byte t_favorite;
        public int[] t_favoritesOrder;
        public byte t_flag3DChannel;
        public float t_frequency;
        public byte t_hidden;
        public byte t_hideGuide;
        public ushort t_horizontalRes;
        public byte t_hotelBank;
        public byte t_hotelProgramType;
        public byte t_locked;
        public ushort t_majorNumber;
        public ushort t_minorNumber;
        public byte t_modulationMode;
        public ushort t_pcr;
        public ushort t_programNumber;
        public byte t_ptc;
        public ushort t_refreshRate;
        public byte t_remember;
        public char t_rememberedbySI;
        public byte t_serviceType;
        public ushort t_sourceId;
        public ushort t_subVideoPid;
        public int t_transportStreamId;
        public byte t_type;
        public ushort t_verticalRes;
        public byte t_videoEncodeType;
        public ushort t_videoPid;
        /// <summary>
        /// This field and the ones after it are the only fields that TTDigitalMemoryItemATSC lacks.
        /// </summary>
        public ushort t_dvbt_PLP_Id;
        /// <summary>
        /// t_reserved0 through t_reserved9 are numbered fields rather than an array, so each one is
        /// set and read by name.
        /// </summary>
        public ushort t_reserved0;
        public ushort t_reserved1;
        public ushort t_reserved2;
        public ushort t_reserved3;
        public ushort t_reserved4;
        public ushort t_reserved5;
        public ushort t_reserved6;
        public ushort t_reserved7;
        public ushort t_reserved8;
        public ushort t_reserved9;
    }
}
