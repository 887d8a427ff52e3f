/*
 * Declares the numeric codes for channel attributes: ATSC modulation, antenna kind, bandwidth,
 * analogue colour and sound systems, name length limits and four channel type lists. Except where
 * a value is written, each member's number is its position, counted from zero or from the last
 * written value. Moving or inserting a member therefore renumbers everything after it. Several
 * enums reuse the same member names with different numbers, so casting an integer from one to
 * another can change which member it means.
 */
using System.Linq;

namespace HotelBackendTool.Entity.Channel
{
    #region EnumExtensions.cs from MediaPayload
    public enum EATSCModulation
    {
        MODULATION_TYPE_64QAM,
        MODULATION_TYPE_256QAM,
        MODULATION_TYPE_8VSB
    }

    public enum EAntennaType           /* enum type for antenna type */
    {
        /// <summary>
        /// 空气
        /// </summary>
        AIR,
        /// <summary>
        /// 有线
        /// </summary>
        CABLE,
        /// <summary>
        /// 卫星
        /// </summary>
        SATELLITE,
        /// <summary>
        /// IP
        /// </summary>
        IP		
    };

    /// <summary>
    /// Numbered 7M=0, 8M=1, 6M=2, so the integer is an index and not a width in MHz, and a larger
    /// value does not mean a wider band.
    /// </summary>
    public enum EBandwidth
    {
        BANDWIDTH_7M,
        BANDWIDTH_8M,
        BANDWIDTH_6M
    }

    public enum EChannelColor
    {
        CHANNEL_COLOR_PAL,
        CHANNEL_COLOR_SECAM,
        CHANNEL_COLOR_NTSC4_43,
        CHANNEL_COLOR_NTSC3_58,
        CHANNEL_COLOR_PAL_M,
        CHANNEL_COLOR_PAL_N,
        CHANNEL_COLOR_AUTO

    }
    /// <summary>
    /// Every member has a written value, and some repeat: ANALOG_CHANNEL_NAME_LENGTH_10 and
    /// ANALOG_CHANNEL_NAME_LENGTH are both 12, and DVB_CHANNEL_NAME_LENGTH_10 and
    /// ISDB_CHANNEL_NAME_LENGTH_10 are both 100. Turning 12 or 100 back into a name cannot tell
    /// which member was meant.
    /// </summary>
    public enum EChannelNameLength
    {
        ROOMTYPE_LENGTH=10,
        ATSC_CHANNEL_NAME_LENGTH_10 = 50,
        ATSC_CHANNEL_NAME_LENGTH = 38,
        DVB_CHANNEL_NAME_LENGTH_10	= 100,
        DVB_CHANNEL_NAME_LENGTH		= 114,
        DVB_SHORT_SERVICE_NAME_LENGTH = 18,

        MAX_CHANNEL_NAME_LENGTH     = 255,
        ANALOG_CHANNEL_NAME_LENGTH_10 = 12,
        /// <summary>
        /// 12
        /// </summary>
        ANALOG_CHANNEL_NAME_LENGTH = 12,        
        /// <summary>
        /// 64
        /// </summary>
        MAX_SATELLITE_NAME_LENGTH = 64,
        ISDB_CHANNEL_NAME_LENGTH_10 = 100,

        /// <summary>External Source Name 长度默认50字符</summary>
        EXTERNAL_SOURCE_NAME_LEGNTH = 50
    }
    public enum EChannelNew
    {
        CHANNEL_TYPE_TV,
        CHANNEL_TYPE_ATV,
        CHANNEL_TYPE_DTV,           
        CHANNEL_TYPE_CATV,
        CHANNEL_TYPE_CDTV,          /*cable d-tv  数字电缆*/
        CHANNEL_TYPE_PATV,
        CHANNEL_TYPE_PDTV,			/*air d-tv*/
        CHANNEL_TYPE_SDTV,			/*satellite d-tv*/
        CHANNEL_TYPE_FREESAT,
        CHANNEL_TYPE_CANALDIGITALSAT,
        CHANNEL_TYPE_TIVUSAT,
        CHANNEL_TYPE_CD_TVV,
        CHANNEL_TYPE_BS,
        CHANNEL_TYPE_CS,
        CHANNEL_TYPE_ASTRA_HD_PLUS,
        CHANNEL_TYPE_TNTSAT,
        CHANNEL_TYPE_DIGITAL_PLUS,
        CHANNEL_TYPE_CYFRA_PLUS,
        CHANNEL_TYPE_DSMART,
        CHANNEL_TYPE_DIGITURK,
        CHANNEL_TYPE_SKYD,
        /// <summary>
        /// SKYD already takes 20 by counting, so AIRTEL shares 20 with it; FRANSAT follows at 21
        /// and SKYLINK ends at 27.
        /// </summary>
        CHANNEL_TYPE_AIRTEL = 20,
        CHANNEL_TYPE_FRANSAT,
        CHANNEL_TYPE_FREEVIEWNZ_SAT,
        CHANNEL_TYPE_CI_OP_1,
        CHANNEL_TYPE_CI_OP_2, 
        CHANNEL_TYPE_NNK,         
        CHANNEL_TYPE_ORF,
        CHANNEL_TYPE_SKYLINK,
    }
    public enum EChannelSound
    {
        CHANNEL_SOUND_AUTO,
        CHANNEL_SOUND_BG,
        CHANNEL_SOUND_I,
        CHANNEL_SOUND_DK,
        CHANNEL_SOUND_M,
        CHANNEL_SOUND_L
    }
    /// <summary>
    /// Same order as EChannelSound, with values 0 to 5; only B_G and D_K are spelled differently,
    /// so an integer cast maps each member to its counterpart.
    /// </summary>
    public enum EChannelSoundOrg
    {
        CHANNEL_SOUND_AUTO,
        CHANNEL_SOUND_B_G,
        CHANNEL_SOUND_I,
        CHANNEL_SOUND_D_K,
        CHANNEL_SOUND_M,
        CHANNEL_SOUND_L
    }
    /// <summary>
    /// NOTE: We have kept this enum as-it-is, though the order sequence is wrong.DO never add any item in the middle.
    /// </summary>
    public enum EChannelType
    {
        /// <summary>
        /// Counting from TV at 0 gives SKYD 20, FRANSAT 21 and CI_OP_1 22. That is one below the 23
        /// that EChannelNew gives the same name, since EChannelNew places FREEVIEWNZ_SAT before it.
        /// </summary>
        CHANNEL_TYPE_UNKNOWN    =-1,
        CHANNEL_TYPE_TV			=0,	/* TV : all channel type combined */
        CHANNEL_TYPE_ATV,               /* analog  channel type */
        CHANNEL_TYPE_DTV,               /* digital channel type */
        CHANNEL_TYPE_CATV,
        CHANNEL_TYPE_CDTV,
        CHANNEL_TYPE_PATV,
        CHANNEL_TYPE_PDTV,
        CHANNEL_TYPE_SDTV,
        CHANNEL_TYPE_FREESAT,
        CHANNEL_TYPE_CANALDIGITALSAT,
        CHANNEL_TYPE_TIVUSAT,
        CHANNEL_TYPE_CD_TVV,
        CHANNEL_TYPE_BS,
        CHANNEL_TYPE_CS,
        CHANNEL_TYPE_ASTRA_HD_PLUS,
        CHANNEL_TYPE_TNTSAT,
        CHANNEL_TYPE_DIGITAL_PLUS,
        CHANNEL_TYPE_CYFRA_PLUS,
        CHANNEL_TYPE_DSMART,
        CHANNEL_TYPE_DIGITURK,
        CHANNEL_TYPE_SKYD,
        CHANNEL_TYPE_FRANSAT,
        CHANNEL_TYPE_CI_OP_1,
        CHANNEL_TYPE_CI_OP_2,
        CHANNEL_TYPE_NNK,
        CHANNEL_TYPE_ORF,
        CHANNEL_TYPE_MEDIA,
        CHANNEL_TYPE_SKYLINK,
        CHANNEL_TYPE_OIPF,

        CHANNEL_TYPE_AIR_EXTSRC,

        CHANNEL_TYPE_CABLE_EXTSRC,
	    /// <summary>
	    /// CHANNEL_TYPE_MAX is 31 here, the count of members from TV onward.
	    /// </summary>
	    CHANNEL_TYPE_MAX
    }

    /// <summary>
    /// NOTE: 
    /// We have really confusing channel types here
    /// More types are added for better representation
    /// (Can only succeed the above TYPE values !!)
    /// </summary>
    public enum EChannelType2012
    {
        CHANNEL_TYPE_UNKNOWN = -1,
        CHANNEL_TYPE_TV = 0,    /* TV : all channel type combined */
        CHANNEL_TYPE_ATV,       /* analog  channel type */
        CHANNEL_TYPE_DTV,       /* digital channel type */
        CHANNEL_TYPE_CATV,
        CHANNEL_TYPE_CDTV,
        CHANNEL_TYPE_PATV,
        CHANNEL_TYPE_PDTV,
        CHANNEL_TYPE_SDTV,
        CHANNEL_TYPE_FREESAT,
        CHANNEL_TYPE_CANALDIGITALSAT,
        CHANNEL_TYPE_TIVUSAT,
        CHANNEL_TYPE_CD_TVV,
        CHANNEL_TYPE_BS,
        CHANNEL_TYPE_CS,
        CHANNEL_TYPE_ASTRA_HD_PLUS,
        CHANNEL_TYPE_TNTSAT,
        CHANNEL_TYPE_DIGITAL_PLUS,
        CHANNEL_TYPE_CYFRA_PLUS,
        CHANNEL_TYPE_DSMART,
        CHANNEL_TYPE_DIGITURK,
        CHANNEL_TYPE_SKYD,
        CHANNEL_TYPE_FRANSAT,
        CHANNEL_TYPE_CI_OP_1,
        CHANNEL_TYPE_CI_OP_2,
        CHANNEL_TYPE_NNK,
        CHANNEL_TYPE_ORF,
        CHANNEL_TYPE_MEDIA,
  
        CHANNEL_TYPE_AIR_EXTSRC,
        CHANNEL_TYPE_CABLE_EXTSRC,
	    /// <summary>
	    /// Without SKYLINK and OIPF, AIR_EXTSRC is 27 and CHANNEL_TYPE_MAX is 29 here, against 29
	    /// and 31 in EChannelType. Both lists agree through MEDIA at 26.
	    /// </summary>
	    CHANNEL_TYPE_MAX
    }
    #endregion
}
