/*
 * Defines three tuner enums: tuner type with an automatic value and a no-tuner value, tuner type
 * for TV-2013, and tuner generation. All three start at zero and end with their own TUNER_MAX.
 */
namespace HotelBackendTool.Entity.Channel
{
    /// <summary>
    /// チューナー死因を決めるENUM
    /// </summary>
    public enum ETVTunner
    {
        /// <summary>Settings.datから自動取得</summary>
        TUNER_AUTO = 0,

        /// <summary>SI2176シングル</summary>
        TUNER_ATC_X10_SI2176,

        /// <summary>SI2190+SI2196</summary>
        TUNER_DVBTC_X4_HALFNIM,

        /// <summary>TDA18273 ISDBTC</summary>
        TUNER_ISDB_T_CTI_TDA18273,

        /// <summary>SI2190+SI2196</summary>
        TUNER_DVBTCS2_SI2196,

        /// <summary>TDA18273 DVBT2C</summary>
        TUNER_DVBT2C_TDA18273,

        /// <summary>TDA18273 DVBT2CS2</summary>
        TUNER_DVBT2CS_TDA18273,

        /// <summary>ECHOとTDA18273 DVBTC</summary>
        TUNER_DVBTC_ECHO_CD_CN,

        /// <summary>チューナー無し</summary>
        TUNER_NO_TUNER,

        /// <summary>
        /// TUNER_MAX is 9, one past TUNER_NO_TUNER at 8, so it counts every member above it, AUTO
        /// and NO_TUNER included.
        /// </summary>
        TUNER_MAX,
    };


    /// <summary>
    /// チューナー種類を決めるENUM TV-2013用
    /// </summary>
    public enum ETVTunner2013
    {
        /// <summary>チューナー判別ができない場合</summary>
        TUNER_UNKNOWN = 0,

        /// <summary>SI2176ATSC_Prime</summary>
        TUNER_SI21XX_PRIME,
        /// <summary>DVB_CT2S2_FOX</summary>
        TUNER_DVB_CT2S2_FOX,

        /// <summary>DVB_TCS2_SI2167B</summary>
        TUNER_DVB_TCS2_SI2167B,

        /// <summary>DVB_T2C_FOX</summary>
        TUNER_DVB_T2C_FOX,
        /// <summary>SI2176_Prime</summary>
        TUNER_SI2176_PRIME,
        /// <summary>SI2190_ECHO_CTI</summary>
        TUNER_SI2190_ECHO_CTI,

        /// <summary>PrimeとECHO ISDB</summary>
        TUNER_SI21XX_ISDB_PRIME,

        /// <summary>DVB_T2C_SA</summary>
        TUNER_DVB_T2C_SA,

        /// <summary>SI2190 ECHO DTMB tuner</summary>
        TUNER_DTMB_AVL_CN,

        /// <summary>専用ISDBチューナー(2015年出荷品&z-n始から)</summary>
        TUNER_SI2190_ISDB_ECHO_CTI,

        /// <summary>
        /// Here TUNER_MAX is 11, following TUNER_SI2190_ISDB_ECHO_CTI at 10; new types go above it
        /// to keep it last.
        /// </summary>
        TUNER_MAX,
    };

    /// <summary>
    /// チューナー世代を決めるENUM TVのチューナー種類識別用
    /// </summary>
    public enum ETVTunner2014
    {
        /// <summary>チューナー判別ができない場合</summary>
        TUNER_UNKNOWN = 0,

        /// <summary>
        /// Generation values count up from 1 in written order, so TUNER_S_TC is 1 and TUNER_S_DTMB
        /// is 12.
        /// </summary>
        TUNER_S_TC,
        TUNER_S_TCS2,
        TUNER_S_T2CS2,
        TUNER_S_T2C,
        TUNER_S_T2CS2_G,
        TUNER_S_T2C_G,
        TUNER_D_T2CS2,
        TUNER_D_TCS2,
        TUNER_D_TC,
        TUNER_S_ISDB,
        TUNER_S_T2C_COL,
        TUNER_S_DTMB,

        /// <summary>
        /// TUNER_MAX is 13 here; the same name has a different value in each enum, so code must
        /// qualify it with the enum type.
        /// </summary>
        TUNER_MAX,
    };
}
