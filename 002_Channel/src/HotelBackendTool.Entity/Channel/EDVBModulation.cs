namespace HotelBackendTool.Entity.Channel
{
    /// <summary>
    /// 変調タイプ列挙型
    /// </summary>
    public enum EDVBModulation
    {
        /// <summary>16QAM</summary>
        MODULATION_TYPE_16QAM = 0,
        /// <summary>32QAM</summary>
        MODULATION_TYPE_32QAM = 1,
        /// <summary>64QAM</summary>
        MODULATION_TYPE_64QAM = 2,
        /// <summary>128QAM</summary>
        MODULATION_TYPE_128QAM = 3,
        /// <summary>256QAM</summary>
        MODULATION_TYPE_256QAM = 4,

        /// <summary>OFDM</summary>
        MODULATION_TYPE_OFDM = 5,
        /// <summary>QPSK</summary>
        MODULATION_TYPE_QPSK = 6,
        /// <summary>8PSK</summary>
        MODULATION_TYPE_8PSK = 7,
        /// <summary>16APSK</summary>
        MODULATION_TYPE_16APSK = 8,
        /// <summary>32APSK</summary>
        MODULATION_TYPE_32APSK = 9,

        /// <summary>OFDM DVB-t2</summary>
        MODULATION_TYPE_OFDM_T2,
    };
}
