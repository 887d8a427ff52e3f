/*
 * Public-field value record for one satellite digital channel entry. It holds tuning, transponder,
 * network, service and display data, and it stores the satellite name and service provider name as
 * strings.
 */
namespace HotelBackendTool.Entity.Channel
{
    public struct TTDigitalMemoryItemSat
    {
        public byte crc;
        public byte t_antenna;
        public string t_channelName;
        public byte t_definedResolution;
        public byte t_dummy_char;
        public int t_dummy_int;
        /// <summary>
        /// t_dummy_short and t_dummy_short1 are declared int, not ushort.
        /// </summary>
        public int t_dummy_short;
        public int t_dummy_short1;
        public byte t_eliminate;
        public byte t_exist;
        public byte t_favorite;
        /// <summary>
        /// t_favoritesOrder and t_channelGenre are arrays, so a copied struct shares both arrays
        /// with the original.
        /// </summary>
        public int[] t_favoritesOrder;
        public byte t_fec;
        public ushort t_horizontalRes;
        public byte t_hotelBank;
        public byte t_hotelProgramType;
        public byte t_locked;
        public byte t_modulationMode;
        public ushort t_networkId;
        public ushort t_originNetId;
        public ushort t_pcr;
        public byte t_pol;
        public ushort t_programNumber;
        public ushort t_providerNameIndex;
        /// <summary>
        /// ushort here, where the ATSC records use byte for t_ptc.
        /// </summary>
        public ushort t_ptc;
        /// <summary>
        /// A byte here, limited to 0 to 255, while the ATSC records use ushort for t_refreshRate.
        /// </summary>
        public byte t_refreshRate;
        public byte t_remember;
        public string t_sSatelliteName;
        public string t_sSrvProName;
        public int t_satelliteId;
        public byte t_scrambled;
        public ushort t_serviceId;
        public byte t_serviceType;
        /// <summary>
        /// t_symbolRate and t_transponderFreq are signed int.
        /// </summary>
        public int t_symbolRate;
        public int t_transponderFreq;
        public int t_transportStreamId;
        public byte t_type;
        public ushort t_verticalRes;
        public byte t_videoEncodeType;
        public ushort t_videoPid;
        public ushort t_lcn;
        public ushort t_major;
        public byte t_hidden;
        public byte t_serviceStatus;
        public int[] t_channelGenre;
        public byte t_scrambledInPMT;
        public byte t_dpServiceTheme;
    }
}
