using System;
using System.Collections.Generic;
using System.Linq;

namespace HotelBackendTool.Entity.Hospitality
{
    /// <summary>
    /// The underlying type is int, and most values come from declaration order. Only a few members
    /// carry explicit numbers: 602 to 605, 621 to 627, 884, 911, 915, 1000 and 1012. Each following
    /// member counts up by one from the nearest member above it. C# accepts two names with one
    /// value without a warning, so whether the numbering stays unique depends on the length of each
    /// implicit run between these pins.
    /// </summary>
    public enum SpecialID2016N14U
    {
        /// <summary>
        /// Zero makes this marker the enum's default value. An unset field or
        /// default(SpecialID2016N14U) therefore reads as IS_SPECIAL_ID_START rather than as a real
        /// item.
        /// </summary>
        IS_SPECIAL_ID_START = 0,
       // Server Auto
        ID_OPTION,
        ID_ADC,
        ID_ADC_TARGET,
        ID_ADC_RESULT,
        ID_WB,
        ID_WBMOVIE,
        ID_EPA_STANDARD,
        ID_ADVANCED,
        ID_VIDEOSCALER,
        ID_ENHANCEMENT,
        ID_SOUND,
        ID_LNA_PLUS,
        ID_HOTEL_OPTION,
        ID_EDID,
        // Server Auto

        ID_CHECKSUM,
        ID_FACTORY_RESET,
        ID_PANEL_TYPE,
        ID_MODEL,
        ID_COUNTRY,
        ID_WATCHDOG,
        ID_DIMMING_SEL,
        ID_RS232_JACK,
        ID_OPTION_GAMMA,
        ID_PANELTIME,
        // Server Auto

        ID_RF_MUTE_TIME,
        ID_SHOP_MODE,
        
        // Server Auto
        ID_75_IRE,
        ID_75_IRE_OFFSET,
        ID_HDMI_HOT_PLUG,
        ID_HDMI_DELAY_TIME,
        ID_HDMI_FLT_CNT_SIG,
        ID_HDMI_FLT_CNT_LOS,
        ID_HDMI_EQ,
        ID_UNSTABLE_BAN_CNT,
        ID_HDMI_ERR_CNT,
        ID_PC_MODE_IDENT,
        // Server Auto
        ID_WATCHDOG_CNT,
        ID_SUBMICOM_DOWN,
        ID_IIC_BUSSTOP,
        ID_WALL_MOUNT_SUPPORT,
        // Server Auto
        ID_LANGUAGE,
        // Server Auto
        ID_TTX_SUPPORT,
        ID_TTXLIST_MODE,
        ID_TTX_GROUP,

        // Server Auto
        ID_VISUAL_TEST,
        ID_TUNER,
        ID_EXPERT_ADJ,
        // Server Auto
        ID_ND_ADJ,
        ID_WB_RESET,
        // Server Auto
        ID_EER_RESET,
        ID_AV_CALIBRATION,
        ID_COMP_CALIBRATION,
        ID_PC_CALIBRATION,
        ID_HDMI_CALIBRATION,
        ID_1ST_AV_YL,
        ID_1ST_AV_YH,
        ID_1ST_AV_D,
        ID_1ST_COMP_YL,
        ID_1ST_COMP_YH,
        ID_1ST_COMP_CbL,
        ID_1ST_COMP_CbH,
        ID_1ST_COMP_CrL,
        ID_1ST_COMP_CrH,
        ID_1ST_COMP_D,

        // Server Auto
        ID_1ST_PC_D,

        // Server Auto
        ID_1st_Y_GH,
        ID_1st_Y_GL,
        ID_1st_Cb_BH,
        ID_1st_Cb_BL,
        ID_1st_Cr_RH,
        ID_1st_Cr_RL,

        // Server Auto
        ID_2nd_R_L,
        ID_2nd_G_L,
        ID_2nd_B_L,
        ID_2nd_R_H,
        ID_2nd_G_H,
        ID_2nd_B_H,
        // 2006.10.12 New 2006CE8 width 8 bit
        ID_WB_SUB_BRIGHTNESS,
        ID_WB_ROFFSET,
        ID_WB_GOFFSET,
        ID_WB_BOFFSET,
        ID_WB_SUB_CONTRAST,
        ID_WB_RGAIN,
        ID_WB_GGAIN,
        ID_WB_BGAIN,
        ID_WB_MOVIE_ROFFSET,
        ID_WB_MOVIE_BOFFSET,
        ID_WB_MOVIE_RGAIN,
        ID_WB_MOVIE_BGAIN,
        ID_WB_MOVIE_ONOFF,
        ID_WB_MOVIE_MODE,
        ID_WB_MOVIE_COLORTONE,
        ID_WB_MOVIE_SUBBRIGHTNESS,
        ID_WB_MOVIE_SUBCONTRAST,
        ID_WB_MOVIE_W2_RGAIN,
        ID_WB_MOVIE_W2_BGAIN,
        ID_WB_MOVIE_W2_ROFFSET,
        ID_WB_MOVIE_W2_BOFFSET,       
        ID_WB_MOVIE_GAMMA,
        ID_WB_MOVIE_CONTRAST,
        ID_WB_MOVIE_BRIGHTNESS,
        ID_WB_MOVIE_COLOR,
        ID_WB_MOVIE_SHARPNESS,
        ID_WB_MOVIE_TINT,
        ID_WB_MOVIE_BACKLIGHT,
        ID_EPA_STANDARD_CONTRAST,
        ID_EPA_STANDARD_BRIGHTNESS,
        ID_EPA_STANDARD_COLOR,
        ID_EPA_STANDARD_SHARPNESS,
        ID_EPA_STANDARD_TINT,
        ID_EPA_STANDARD_BACKLIGHT,

        ID_HOTEL_MODE,
        ID_HOTEL_POWER_ON_CHANNEL,
        ID_HOTEL_POWER_ON_VOLUME,
        ID_HOTEL_POWER_ON_SOURCE,
        ID_HOTEL_PANELBTN_LOCK,
        ID_HOTEL_MIN_VOLUME,
        ID_HOTEL_MAX_VOLUME,
        ID_HOTEL_PICTURE_MENU_LOCK,
        ID_HOTEL_SUB_AMP_VOLUME,
        ID_HOTEL_SUB_AMP_MODE,
        
        ID_HOTEL_LOCAL_TIME,

        ID_EDID_ONOFF,

        ID_EDID_ALL,
        ID_PC_EDID,
        ID_HDMI1_EDID,
        ID_HDMI2_EDID,
        ID_HDMI3_EDID,
        ID_HDMI4_EDID,
        ID_EDID_VER,

        ID_PATTSEL,
        ID_DVI_HDMI_SOUND,
        ID_LOG_TYPE,
        ID_VIEW_LOG,
        ID_DELETE_LOG,
        
        ID_NUM_OF_ATV,
        ID_NUM_OF_DTV,
        ID_NUM_OF_AV,
        ID_NUM_OF_SVIDEO,
        ID_NUM_OF_COMP,
        ID_NUM_OF_HDMI,
        ID_NUM_OF_PC,
        ID_NUM_OF_SCART,
        ID_NUM_OF_DVI,
        ID_NUM_OF_OPTICAL_LINK,
        ID_NUM_OF_MEDIA,
        ID_NUM_OF_PANELKEY,
        ID_NUM_OF_USBPORT,

        ID_LNA_SUPPORT,
        ID_INFOLINK_TYPE,
        ID_SELECT_LCD_PDP,

        ID_MFT_OFFSET,
        ID_STANDBY_LED,
        ID_PDP_PIXELSHIFT_TEST,
        ID_LVDS_FORMAT,

        // Server Auto
        ID_ND_SOURCE,
        ID_DVI_HDMI_PORT,
        // Server Auto
        ID_SPREAD_SPECTRUM_ONOFF,
        ID_SPREAD_SPECTRUM_MRR,
        ID_SPREAD_SPECTRUM_MFR,
        ID_SPREAD_SPECTRUM_QLC,

        ID_SHARPNESS,

        ID_PDP_PATTSEL,
        ID_DYNAMIC_CONTRAST,
        // Server Auto
        ID_REGION,
        ID_INFOLINK_SERVER_TYPE,
        // Server Auto
        ID_WB_MOVIE_N_RGAIN,
        ID_WB_MOVIE_N_BGAIN,
        ID_WB_MOVIE_N_ROFFSET,
        ID_WB_MOVIE_N_BOFFSET,
        ID_WB_MOVIE_W3_RGAIN,
        ID_WB_MOVIE_W3_BGAIN,
        ID_WB_MOVIE_W3_ROFFSET,
        ID_WB_MOVIE_W3_BOFFSET,
        ID_SERVICE_PARAMETER,
        ID_DYNAMIC_DIMMING,
        ID_INDICATOR_LED,
        ID_MEDIAPLAY_VIDEO,
        ID_MEDIAPLAY_DLNA,
        ID_ARABIC_LANGUAGE,
        ID_OTA_TEST_ONOFF,
        ID_OTA_DELETE_ALTERNATIVE_VERSION,
        ID_SUPPORT_SUBWOOFER,
        ID_HDMI_ALL_EDID,

        // Server Auto
        ID_EDID_1_2_PORT,
        ID_NETWORK,
        ID_CHINA_HD,
        ID_NT_CONVERSION,
        ID_VOLUME_CURVE,
        ID_HIGH_DEVI,
        ID_SEPCO_120HZ,
        ID_UNBALANCE,
        ID_PDP_GROUP,
        ID_LOCALSET,

        // Server Auto
        ID_OTN_RESET,
        ID_OTN_DURATION,
        ID_OTN_FAIL_TEST,
        ID_PDP_OPTION,
        ID_EXHIBITION_MODE,
        ID_SERVICE_PARAMETER1,
        ID_SERVICE_PARAMETER2,
        ID_SERVICE_PARAMETER3,
        ID_SERVICE_PARAMETER4,
        ID_TOOLS_SUPPORT,
        ID_OTN_ONOFF,
        ID_CARRIER_MUTE,
        ID_DEMODULATOR,
        // ##130 N6series
        ID_NUM_OF_DISPLAY,                      // Number of Display Product Support
        ID_SUPPORT_ND_ADJ,
        ID_MEDIAPLAY_DB,
        // ##146  AA68-0643A
        ID_SUPPORT_24PX4,
        ID_HDMI_CALL_BACK,
        ID_SUPPORT_POWER_INDICATOR,
        ID_OTN_TESTSERVER,
        // Add Gamma table support 
        ID_SUPPORT_PICTURE_MODE_HP,
        ID_CHMAP_TABLE,

        ID_SUPPORT_RF_REMOCON,
        ID_PDP_APC_TIMER,

        // Server Auto
        ID_OTN_SERVER_TYPE,
        // Server Auto for LFD
        ID_PATTSEL_1,
        ID_PATTSEL_2,
        ID_HDMI_BLACK_LEVEL,
        ID_PATTSEL_MENU,
        ID_PDP_APC_SPEED,
        ID_AUTO_PANEL_SETTING,
        ID_TUNER_STATUS,
        ID_LOGIC_DOWNLOAD,
        ID_SUPPORT_DATA_SERVICE,

        // DISPLAY_SCC_CONT_70
		// Server Auto
		/* scc on/off */
		ID_SCC_ONOFF,
		/* SCC_OUT = SCC_IN * SCC_IN_HxY / SCC_IN_LxY */
		/* scc IN */
		ID_SCC_IN_HX,
		ID_SCC_IN_HY,
		ID_SCC_IN_LX,
		ID_SCC_IN_LY,
		/* 0 : input */
		/* 1 : measured */
		ID_SCC_SOURCE_DATA,
		/* 0 : Not SEC_Swap */
		/* 1 : Swap */ 
		ID_SCC_SWAP,
		/* SCC const for panel */
		ID_PANEL_SCC_CONST_HX,
		ID_PANEL_SCC_CONST_HY,
		ID_PANEL_SCC_CONST_LX,
		ID_PANEL_SCC_CONST_LY,

        /* SCC const for pba */
		ID_PBA_SCC_CONST_HX,
		ID_PBA_SCC_CONST_HY,
		ID_PBA_SCC_CONST_LX,
		ID_PBA_SCC_CONST_LY,

		ID_INFOLINK_COUNTRY,
		// Server Auto
		ID_TCON_DOWNLOAD,

        ID_2ND_ENCODER_WATCHDOG_COUNT,

        ID_DVI_EDID,
        ID_HOTEL_SI_VENDOR,
        ID_HOTEL_MUSIC_MODE_AV,
        ID_HOTEL_MUSIC_MODE_PC,
        ID_HOTEL_MUSIC_MODE_COMP,
        ID_HOTEL_MUSIC_MODE_BK_LGHT,
        ID_HOTEL_RJP_PRIORITY_AV,
        ID_HOTEL_RJP_PRIORITY_PC,
        ID_HOTEL_RJP_PRIORITY_HDMI,
        ID_HOTEL_RJP_AV_OPTION,
        ID_HOTEL_RJP_HDMI_OPTION,
        ID_HOTEL_TIME_FORMAT,
        ID_HOTEL_PMO_LED_TEST,
        ID_HOTEL_PMO_NORMAL_DIM,
        ID_HOTEL_PMO_STDBY_DIM,
        ID_HOTEL_AUDIO_LOOP_IN,
        ID_HOTEL_MENU_DSPLAY,
        ID_HOTEL_HTL_LOGO,
        ID_HOTEL_HTL_LOGO_DWLD,
        ID_HOTEL_LOGO_DISP_TIME,
        ID_HOTEL_PWR_ON_OPT,
        ID_HOTEL_AUTO_PC,
        ID_HOTEL_ENERGY_SAVING,
        ID_HOTEL_CLONE_TV2USB,
        ID_HOTEL_CLONE_USB2TV,
        ID_HOTEL_PAN_EURO_MHEG,

        // With H15
        ID_HOTEL_DATA_RESET,
        ID_HOTEL_WELCOME_MSG,
        ID_HOTEL_EDIT_WEL_MSG,

        // without H15
        ID_HOTEL_ENERGY_SAV_TIMER,

        ID_HOTEL_TV_VERSION,
        ID_HOTEL_CAPTION,
        ID_HOTEL_CHANNEL_EDITOR,
        ID_EMERGENCY_LOG,
        // Server Auto
        ID_NUM_OF_TUNER,
        // Server Auto
        ID_NUM_OF_DECODER,
        ID_NUM_OF_FM_RADIO,

        /* FM Transmitter Support */
        ID_FM_TRANSMITTER_SUPPORT,

        ID_SUPPORT_COLORSPACE,	// #2227

        // 14NT
        ID_SCC_MOVIE_MODE,
        ID_MHP_SUPPORT,
        // 13N11U
        ID_FUNCTION_KEY,
        ID_MEDIAPLAY_PLAYLIST,
        ID_NUM_OF_IPTV,
        ID_GEMSTAR_EPG_SUPPORT,
        ID_SUPPORT_ATV_WSS,             // for new KOR model.
        // DVB Cable Modulation (64QAM or 256QAM). for SEC U/ UA only.
        ID_CABLE_MODULATION,

        // 14NT
        ID_IPTV_ENABLE,

        ID_HOTEL_POWER_ON_CHANNEL_TYPE,

        // 14Naples
        ID_IPTV_SERVER_IP_SETTING,
        ID_IPTV_NETWORK_SETUP,
        ID_COPY_FAC_PART2,
        ID_PEAK_DIMMING_ONOFF,
        ID_HDMI_EDID_WRITE_TYPE,

        ID_SUPPORT_PVR,
        ID_HOTEL_DYNAMIC_SI,
        // 14N4
        ID_PICTURE,
        ID_3D_CONTRAST,
        ID_3D_BRIGHTNESS,
        ID_HOTEL_DC_POWER,

        ID_HOTEL_MIXED_CHMAP,
        ID_FRONT_COLOR,

        ID_HOTEL_CHANNEL_AUTO_STORE,

		ID_HDMI_3D_DET,

		ID_FM_TRANSMITTER_CARRIER,
		ID_MONO_LAST_MEMORY,

        ID_VOD_BANDWIDTH,

		// otp
		ID_OTP_LOCK,
        ID_HOTEL_CHANNEL_BANK_EDITOR,

		// 14N2
		ID_HOSPITAL_MODE,
		ID_PILLOW_SPEAKER_MODE,
		ID_PILLOW_SPEAKER_TYPE,
		ID_HOSPITAL_CHANNEL_BANK_LEVEL,
		ID_PHILLOW_AMP_GAIN,
		ID_AUTO_STORE_TYPE,
		ID_POWER_ON_VOLUME_EN,
		ID_POWER_ON_CHANNEL_EN,
		ID_USER_AUTO_COLOR,
		ID_CONCURRENT_RECORD_NUM,
		ID_VIDEO_SYSTEM,
		ID_RETRY_SYNCPROCESS,
		ID_NUM_OF_DISPLAY_PORT,
		ID_3D_WB_MOVIE,
		ID_3D_WB_MOVIE_ON_OFF,
		ID_3D_WB_MOVIE_MODE,
		ID_3D_COLOR_TONE,
		ID_3D_SUB_CONTRAST,
		ID_3D_SUB_BRIGHTNESS,
		ID_3D_M_SUB_BRIGHTNESS,
		ID_3D_M_SUB_CONTRAST,
		ID_3D_C_RGAIN,
		ID_3D_C_BGAIN,
		ID_3D_C_ROFFSET,
		ID_3D_C_BOFFSET,
		ID_3D_N_RGAIN,
		ID_3D_N_BGAIN,
		ID_3D_N_ROFFSET,
		ID_3D_N_BOFFSET,
		ID_3D_W2_RGAIN,
		ID_3D_W2_BGAIN,
		ID_3D_W2_ROFFSET,
		ID_3D_W2_BOFFSET,
		ID_3D_MOVIE_CONTRAST,
		ID_3D_MOVIE_BRIGHT,
		ID_3D_MOVIE_COLOR,
		ID_3D_MOVIE_SHARPNESS,
		ID_3D_MOVIE_TINT,
		ID_3D_MOVIE_BACKLIGHT,
		ID_3D_MOVIE_GAMMA,
		ID_3D_M_SUB_GAMMA,
		ID_3D_HDMI_BLACK_LEVEL,
		/// <summary>
		/// This member still takes a number, so removing it lowers every later value down to
		/// ID_SVC_LOOPBACK_LAN by one.
		/// </summary>
		ID_3D_EPA_STANDARD, // Dummy only
		ID_3D_STANDARD_SHARPNESS,
		ID_3D_STANDARD_COLOR,
		ID_3D_STANDARD_TINT,
		ID_3D_STANDARD_BACKLIGHT,

		ID_OPTION_GAMMA_3D,

		ID_OPTION_NATURAL_GAMMA_3D,
		ID_OPTION_NATURAL_GAMMA,

        // Sipo Lamp Time
        ID_NUM_OF_RVU,
        ID_PANELTIME_CLEAR,
        ID_PROJECTORTIME,
		ID_PROJECTORTIME_CLEAR,
		ID_COLORWHEEL_INDEX_DELAY,
		ID_MAIN_TO_DMD,
		ID_PICTURE_3D,

        // 15YEAR
        ID_HOTEL_WIDGET_MODE,
        ID_PROTECTION_MODE,

        ID_DDP_PATTSEL,
        ID_SUBMICOM_USB_UPGRADE,

        // additional ADC
        ID_1ST_PC_L,
        ID_1ST_PC_H,
        ID_2ND_ACH_L,
        ID_2ND_ACH_H,
        ID_2ND_PC_L,
        ID_2ND_PC_H,
        ID_2ND_D,

        ID_EXT_SOURCE_BANNER,

        //2015 HG N EU
        ID_NAPOLI_PRE_PATTSEL,
        ID_NAPOLI_POST_PATTSEL,
        ID_SIRCH_MANUAL,
        ID_SIRCH_CHANNEL,
        ID_3D_ENHANCEMENT,
        ID_3D_SHARPNESS,
        ID_WIFI_IPERF,
        ID_AMP_SPK_EQ,
        ID_HOTEL_ID,
        ID_WIDGET_DOWNLOAD,
        ID_TEMP_PROTECTION,
        ID_CH_RESCAN_MSG_ON_OFF,
        ID_SPEAKER_SELECT,
        ID_NORMAL_OTA_SUPPORT,

        ID_HOTEL_OTA_SUPPORT,
        // ## 390, AEG
        ID_HOTEL_MODE_OPTION,
        ID_INTERNAL_HDD_SUPPORT,
        ID_KEY_SENSITIVITY,
        // 2015 HG N EU
        ID_HOTEL_HDMI_MUSIC_MODE,
        ID_HOTEL_PI_AES_DATA,
        ID_HOTEL_CHANNEL_SETUP,
        ID_WIFI_REGION,
        ID_HOTEL_MONITOR_OUT_CVBS,
        ID_FKP_DOWN,
        ID_HDMI_FLT_CNT_CURR_SIG,
        ID_HDMI_FLT_CNT_CURR_LOS,
        ID_BLUETOOTH_UPGRADE,
        ID_SERVICE_RESET,
        ID_MELRATIX_REMOTE,
        ID_HDMI_WB_PATT,
        ID_FUNCTION_KEY_LOCK,
        ID_POP_DEFAULT,
        ID_NETWORK_STATUS,
        ID_HDMI_UNSTABLE_BAN_CNT,
        ID_HOTEL_SOUND_BAR_OUT,
        ID_FUNCTIONKEY_USB_UPGRADE,
        // 2016LH_EField20
        ID_BT_AUDIO_ON_OFF,
        // 2016LH_EField10
        ID_NUM_OF_MAGIC_INFO,

        ID_AUTO_POWER,
        ID_KEY_PROXIMITY,
        ID_USB_MEDIA_MODE,
        ID_HOTEL_SW_CLOCK_ON_OFF,
        ID_HOTEL_GENRE_TV_ON_OFF,
        ID_HOTEL_SOUND_BAR_ON_OFF,
        ID_HOTEL_MDC_ID_SETTING,

        // 2016LH_napoli2_10
        ID_NUM_OF_IPTV_CIP,
        ID_OPERATOR_SPEC,
        ID_AR_CNT,
        ID_HOTEL_CHANNEL_SETUP_ONOFF,
        ID_DISPLAY_MODEL,
        // 2016LH_napoli2_20
        ID_NUM_OF_CI,
        ID_SMART_HUB_APPS_RESET,
        // 2016LH_napoli2_20
        ID_HOTEL_ANYNET_P_RETURN_SOURCE,
        ID_HOTEL_SELF_DIAGNOSIS,
        // 2017LH_EField_10
        // Software Upgrade Special ID popup
        ID_HOTEL_SW_UPGRADE,
        // SVC LVDS support Lvds Output, Panel, Exit Option
        // And add Switch VR, 36Hz, 60Hz
        ID_HOTEL_FACTORY_RESET,
        /// #3992 Hospitality Cable Multi Sirch Add Group ID programer use Enum Shift to write groupID
        ID_HOTEL_SIRCH_GROUP_ID,

        ID_HOTEL_SERVER_URL_SETTING,
        ID_HOTEL_SUPPORT_WIDGET_POWER_ON,
        ID_HOTEL_SUPPORT_QUAVILOR_CH_LIST,
        // TIZEN SMART 2.0
        ID_WB_MOVIE_M_N_RGAIN,
        ID_WB_MOVIE_M_N_BGAIN,
        ID_WB_MOVIE_M_N_ROFFSET,
        ID_WB_MOVIE_M_N_BOFFSET,
        ID_WB_MOVIE_M_W2_RGAIN,
        ID_WB_MOVIE_M_W2_BGAIN,
        ID_WB_MOVIE_M_W2_ROFFSET,
        ID_WB_MOVIE_M_W2_BOFFSET,

        // ## 453 - moip version info item
        ID_MOIP_CAMERA_DEVICE_UPGRADE,
        ID_HOTEL_SOLUTION_TYPE,

        ID_HOTEL_EXT_SOURCE_BROWSER_ON_OFF,
        ID_WB_MOVIE_M_ONOFF,

        ID_HOTEL_SUBOPT_POWER_ON,
        ID_HOTEL_SUBOPT_CHANNEL_SERVICE_MENU,
        ID_HOTEL_SUBOPT_MY_CHANNEL,
        ID_HOTEL_SUBOPT_MENU_OSD,
        ID_HOTEL_SUBOPT_OPERATION,
        ID_HOTEL_SUBOPT_CLOCK,
        ID_HOTEL_SUBOPT_MUSIC_MODE,
        ID_HOTEL_SUBOPT_EXT_DEVICE,
        ID_HOTEL_SUBOPT_EXT_SOURCE,
        ID_HOTEL_SUBOPT_BATHROOM_SPEAKER,
        ID_HOTEL_SUBOPT_PILLOW_SPEAKER,
        ID_HOTEL_SUBOPT_ECO_SOLUTION,
        ID_HOTEL_SUBOPT_LOGO_MSG,
        ID_HOTEL_SUBOPT_CLONING,
        ID_HOTEL_SUBOPT_SIRCH,
        ID_HOTEL_SUBOPT_NETWORK,  // end 2016 HLP
        // 2016LH_napoli2_10
        // 2016caz-hotel-10
        // 2016caz-hotel-20
        ID_HOTEL_SUBOPT_WIDGET,
        ID_HOTEL_SUBOPT_SI_CONFIG,
        ID_HOTEL_SUBOPT_SERVICE,
        ID_HOTEL_MUTE_ON_CC,
        ID_HOTEL_SIRCH_UPDATE_IMMEDIATE,

        // 2017LH_BKK-10 Hotel Factory Option  - S
        ID_HOTEL_STORY,
        ID_HOTEL_TEST_PATTERN,
        // 2017LH_BKK-10 Hotel Factory Option  - E

        // Anynet
        ID_P_BYPASS,

        // China Shipping
        ID_TEMP_PRIVATE_RANGE_USE,

        ID_CI_1_3_SUPPORT,

        ID_HOTEL_SUBTITLE_AUTO_ONOFF,

        // 2016LH_napoli2_20
        ID_NUM_OF_RUI,

        ID_SWU_FAIL_TEST,
        ID_SWU_DURATION,
        ID_SWU_RESET,
        ID_SWU_DIAG_CODE,
        ID_NUM_OF_DIIVA,

        // ## 490 - moip audio device version info item
        ID_MOIP_AUDIO_DEVICE_UPGRADE,

        ID_SVC_VIEW,

        ID_HOTEL_ATV_CABLE_AGC_GAIN,
        ID_HOTEL_DTV_OPEN_CABLE_AGC_GAIN,

        ID_HOTEL_REACH_ONOFF,
        ID_HOTEL_IPG_ROOM_TYPE,

        // 2014LH_WW_NAPOLI - Hotel PI AES Log  - S
        ID_HOTEL_PI_AES_LOG,
        // 2014LH_WW_NAPOLI - Hotel PI AES Log  - E

        ID_CAL_DAY_NIGHT_USB_BACKUP,
        ID_CAL_DAY_NIGHT_USB_RESTORE,

        // 2017LH_RJ10 FRC 3D microp upgrade
        ID_FRC3D_MICOM_USB_UPGRADE,

        ID_FANET_ONOFF,

        ID_NUM_OF_NETWORK_STREAM,
        ID_WB_MOVIE_N_GOFFSET,
        ID_WB_MOVIE_N_GGAIN,

        // 2017LH_BKK-10 Hotel Option Genre editor menu add  - S
        ID_HOTEL_GENRE_BANK_EDITOR,
        // 2017LH_BKK-10 Hotel Option Genre editor menu add  - E

        // 2017LH_BKK-10 The serial code should be displayed when CI popup is deactivated.  - S
        ID_SVC,
        // 2017LH_BKK-10 The serial code should be displayed when CI popup is deactivated.  - E

        // 2017LH_BKK-20 Fast USB Booting
        ID_FAST_USB_BOOTING_ONOFF,

        ID_HOTEL_CAS_SUPPORT,

        ID_NUM_OF_OPS,

        ID_HOTEL_PI_AES_LOG_ONOFF,
        ID_CDD_MODE,

        ID_HOTEL_CERTIFICATE_SOLUTION,
        ID_HOTEL_TVID_TO_USB,

        // P0IHP_N10 - S
        ID_WB_MOVIE_M_SUB_GAMMA,
        // P0IHP_N10 - S

        ID_WB_PATTERN_FLIP,
        ID_ERASE_SERIAL_NUMBER,
        ID_HOTEL_SECURITY,
        ID_RM_SERVER_TYPE,
        ID_RTS_MODE,

        ID_EARLY_WARNING_BT,
        ID_EARLY_WARNING_MOIP,
        // 2017LH_BKK-20 Add Early Warning Eco Sensor - S
        ID_EARLY_WARNING_ECO_SENSOR,
        // 2017LH_BKK-20 Add Early Warning Eco Sensor - E
        ID_EARLY_WARNING_VOLTAGE_MONITORING,
        ID_SMART_INSPCETION_DEVICE,
		ID_SMART_INSPCETION_APP,
		ID_NUM_OF_ISP,

        //Hoteloption SVC nt12da
        ID_SVC_LOOPBACK_AUDIO_START,
        ID_DVI_AUDIO_LOOPBACK,
        ID_USB_HUB_TEST,
        ID_CPU_TEST,
        ID_USB_RS232C,

        //N14 Model
        ID_WB_N_ROFFSET,
        ID_WB_N_BOFFSET,
        ID_WB_N_RGAIN,
        ID_WB_N_BGAIN,

        //server-automation
        ID_MGA_R1_GAIN,
        ID_MGA_R2_GAIN,
        ID_MGA_R3_GAIN,
        ID_MGA_R4_GAIN,
        ID_MGA_R5_GAIN,
        ID_MGA_R6_GAIN,
        ID_MGA_R7_GAIN,
        ID_MGA_R8_GAIN,
        ID_MGA_R9_GAIN,
        ID_MGA_R10_GAIN,

        //server-automation
        ID_MGA_G1_GAIN,
        ID_MGA_G2_GAIN,
        ID_MGA_G3_GAIN,
        ID_MGA_G4_GAIN,
        ID_MGA_G5_GAIN,
        ID_MGA_G6_GAIN,
        ID_MGA_G7_GAIN,
        ID_MGA_G8_GAIN,
        ID_MGA_G9_GAIN,
        ID_MGA_G10_GAIN,

        //server-automation
        ID_MGA_B1_GAIN,
        ID_MGA_B2_GAIN,
        ID_MGA_B3_GAIN,
        ID_MGA_B4_GAIN,
        ID_MGA_B5_GAIN,
        ID_MGA_B6_GAIN,
        ID_MGA_B7_GAIN,
        ID_MGA_B8_GAIN,
        ID_MGA_B9_GAIN,
        ID_MGA_B10_GAIN,

        ID_USING_PSI_UPDATE,
        ID_VOICE_RECOGNITION_DEBUG,

		// #17 Audio ExtSound / PC DVI_Audio
		ID_VIDEO_AV1_LOOPBACK,
		ID_VIDEO_COMP1_LOOPBACK,
		ID_LAN_LOOPBACK,
		ID_AUDIO_SPDIF_LOOPBACK,
		ID_EXT_SOUND_TEST,
		ID_WOOFER_SOUND_TEST,
		ID_AV2_AUDIO_LOOPBACK,
		ID_VIDEO_AV2_LOOPBACK,
		ID_CHANNEL_ATV_TEST,
		ID_CHANNEL_DTV_TEST,
		ID_CHANNEL_SATELLITE_TEST,
		ID_USB_LOOPBACK,

        // #7 MT6389
        ID_DP_CRC_TEST,

        // #12 MT6379
        ID_HDMI_LOOPBACK,

		// 2018 MOU air conditioner
		ID_HOTEL_SUBOPT_DOOR_EYE,
		ID_HOTEL_DOOR_EYE_MODE,
		ID_HOTEL_DOOR_EYE_SOURCE,
		ID_HOTEL_DOOR_EYE_PROMPT_OSD,
		ID_HOTEL_DOOR_EYE_SOURCE_RET_TIME,

		// CS7236-20180814
		ID_HOTEL_HD_SELF_TEST,

		/// <summary>
		/// Removing this entry lowers every value from ID_UART_IR_BLASTER_UPDATE down to
		/// ID_SVC_LOOPBACK_LAN by one. It also leaves a gap before 602, because the pin below does
		/// not move.
		/// </summary>
		ID_NUM_OF_RUI_CLIENTS, // It will be obsoleted since RUI Server/Clients will be unified
    
		// RUI Server-Automation
		ID_UART_IR_BLASTER_UPDATE,
		ID_LOOPBACK_SCART_AUDIO,
        ID_LOOPBACK_SCART_CVBS,
		ID_LOOPBACK_SCART_RGB,

		ID_HOTEL_TICKER_ONOFF,

		ID_MGA,
		ID_MGA_ON_OFF,

		ID_HOTEL_REACH_VOLUME_ONOFF,

		ID_HOTEL_CLOCK_TIMER_TYPE,

        // 2018LH_BKK-30 TestPattern add ColorMap type - S
        ID_EOS_CLICK_ON_OFF,
        // 2018LH_BKK-30 TestPattern add ColorMap type - E

        ID_VIDEO_COMP2_LOOPBACK,

        ID_EEPG_ENABLE,

        // #3509 FRC server auto
        ID_CES_MODE,
        ID_SVC_LOOPBACK_LAN,    // Codex-A3
        /// <summary>
        /// Pinned to 602. Members above count up from 0 in declaration order, so this pin holds
        /// only while ID_SVC_LOOPBACK_LAN stays below 602. One extra member anywhere higher up can
        /// put ID_SVC_LOOPBACK_LAN on 602 next to this name. Removing a member above lowers values
        /// only down to ID_SVC_LOOPBACK_LAN and leaves a gap before 602.
        /// </summary>
        ID_SVC_LOOPBACK_DP_INOUT = 602, // Codex-A3
        ID_SVC_LOOPBACK_PIM = 603, // Codex-A3
        ID_SVC_LOOPBACK_RS232OUT = 604, // Codex-A3
        ID_SVC_LOOPBACK_IR_INOUT = 605, // Codex-A3
        /// <summary>
        /// Counting resumes after the 605 pin, so this is 606 and ID_SVC_EEPROM is 620. That fills
        /// the range exactly up to the 621 pin. One more member anywhere from here to ID_SVC_EEPROM
        /// puts ID_SVC_EEPROM on 621 alongside ID_SVC_LOOPBACK_PIM_TMDS.
        /// </summary>
        ID_SVC_LOOPBACK_EXT_SENSOR,  // Codex-A3  S1, S2 pin
        ID_SVC_MONITORING_PIM_POWER, // Codex-A3  12V, 5V Power monitoring
        ID_SVC_MONITORING_DP_LOOPOUT,// Codex-A3  DP LoopOut setting
        ID_SVC_PHY_IC,               // Codex-A3  DP, TX0, TX1 PHY
        ID_SVC_SOUND_AMP,            // Codex-A3  2 Ch Sound Amplifier
        ID_SVC_INTERNAL_VIDEO_PATH,  // Codex-A3  TX0 Link AV, TX1 PIP, P7 MENU, P0 DisplayPort
        ID_SVC_LVDS,                 // Codex-A3  LVDS Setting & Cable check
        ID_SVC_TCON_FRC,             // Codex-A3  TCON FRC Setting: Version & PSI & FlashClear
        ID_SVC_EDID_IC,              // Codex-A3  EDID 32K
        ID_SVC_FAN,                  // Codex-A3  Cooling 3ea

        ID_SVC_FUNCTION,             // Codex-A3  Setting
        ID_SVC_RTC,                  // Codex-A3  RTC
        ID_SVC_IO_EXPANDER,          // Codex-A3  Micom Interface
        ID_SVC_UART_CONVERTER,       // Codex-A3  Download Interface for EEPROM from Micom
        ID_SVC_EEPROM,               // Codex-A3  EEPROM Version & Download

        /// <summary>
        /// Values 621 to 627 are all pinned and consecutive, so this group keeps its numbers when
        /// the implicit run above changes length. An implicit member inserted between two of these
        /// pins takes the next pin's value, for example 622 after ID_SVC_LOOPBACK_PIM_TMDS.
        /// </summary>
        ID_SVC_LOOPBACK_PIM_TMDS = 621, // Codex-A3  TMDS Loopback
        ID_SVC_LOOPBACK_PIM_AUDIO_LR = 622, // Codex-A3  Audio L/R Loopback
        ID_SVC_LOOPBACK_PIM_DDC_EEPROM = 623, // Codex-A3  TMDS ID EEPROM Loopback
        ID_SVC_LOOPBACK_PIM_UART = 624, // Codex-A3
        ID_SVC_LOOPBACK_PIM_HPD_PS_ONOFF = 625, // Codex-A3
        ID_SVC_LOOPBACK_PIM_DETECT = 626, // Codex-A3
        ID_SVC_LOOPBACK_PIM_PWR_STATUS = 627, // Codex-A3
        /// <summary>
        /// This is the first implicit member after the 627 pin, so it is 628. From here down to
        /// IS_SPECIAL_ID_LAST there are no pins and values run strictly by position, so any insert
        /// or delete inside this run shifts every later member in it.
        /// </summary>
        ID_WB_APP_MOVIE_N_RGAIN,
        ID_WB_APP_MOVIE_N_GGAIN,
        ID_WB_APP_MOVIE_N_BGAIN,
        ID_WB_APP_MOVIE_N_ROFFSET,
        ID_WB_APP_MOVIE_N_GOFFSET,
        ID_WB_APP_MOVIE_N_BOFFSET,

        ID_SVC_PC_AUDIO_TEST,
        ID_SVC_PC_LOOPBACK,

        ID_HOTEL_SELF_DIAGNOSTIC_PI,
        ID_HOTEL_SELF_DIAGNOSTIC_RTC,
        ID_HOTEL_SELF_DIAGNOSTIC_SUBAMP,
        ID_HOTEL_SELF_DIAGNOSTIC_SI_VENDOR,

        //CodeX-B1
        ID_WIFI_MODULE_TEST,
        ID_HOTEL_SUBOPT_SECURITY_MODE,
        ID_HOTEL_PWD_SETTING_SECURITY_MODE,
        ID_HOTEL_PWD_SETTING_SECURITY_MODE1,
        ID_HOTEL_PWD_RESET_SECURITY_MODE,
        ID_HOTEL_ON_OFF_SECURITY_MODE,
        ID_HOTEL_USB_ENABLE_DISABLE_SECURITY_MODE,
        ID_HOTEL_HDMI_ENABLE_DISABLE_SECURITY_MODE,
        ID_HOTEL_TTX_ENABLE_DISABLE_SECURITY_MODE,
        ID_HOTEL_ROOM_NUM_SETTING,
        ID_SOURCE_DIRECT_ONOFF,
        /// #4550 SMART2.0 Customize WB for Facotry.
        ID_WB_RED_R,
        ID_WB_RED_G,
        ID_WB_RED_B,
        ID_WB_GREEN_R,
        ID_WB_GREEN_G,
        ID_WB_GREEN_B,
        ID_WB_BLUE_R,
        ID_WB_BLUE_G,
        ID_WB_BLUE_B,
        ID_WB_YELLOW_R,
        ID_WB_YELLOW_G,
        ID_WB_YELLOW_B,
        ID_WB_CYAN_R,
        ID_WB_CYAN_G,
        ID_WB_CYAN_B,
        ID_WB_MAGENTA_R,
        ID_WB_MAGENTA_G,
        ID_WB_MAGENTA_B,
        //#4555 MAIN USB Download path
        ID_MAIN_USB_PATH,
        //#4555 JACKPACK USB Download path
        ID_JACKP_USB_PATH,

        //#4557 UHD OSD To use PQ
        ID_UPGRADE_UHD_OSD_TEST,

        //#4234 NAPOLISIRCH PreMigration Pattern
        ID_NAPOLI2_PRE_PATTSEL,
        //#4234 NAPOLISIRCH PostMigration Pattern
        ID_NAPOLI2_POST_PATTSEL,

        /// #4550 SMART2.0 Customize WB for Facotry.
        ID_WB_RELAX_SHARPNESS,
        ID_WB_N_RED_R,
        ID_WB_N_RED_G,
        ID_WB_N_RED_B,
        ID_WB_N_GREEN_R,
        ID_WB_N_GREEN_G,
        ID_WB_N_GREEN_B,
        ID_WB_N_BLUE_R,
        ID_WB_N_BLUE_G,
        ID_WB_N_BLUE_B,
        ID_WB_N_YELLOW_R,
        ID_WB_N_YELLOW_G,
        ID_WB_N_YELLOW_B,
        ID_WB_N_CYAN_R,
        ID_WB_N_CYAN_G,
        ID_WB_N_CYAN_B,
        ID_WB_N_MAGENTA_R,
        ID_WB_N_MAGENTA_G,
        ID_WB_N_MAGENTA_B,

        ID_MIC_PROGRAM_UPDATE,
        ID_SMART_HUB_APPS_UPDATE,

        // #4173 []Add last screen item.
        ID_LAST_SCREEN,
        // #4554 SMART2.0 LFD USB Log Analyizer
        ID_LOG_ANALYZER,

        // #4783 BigData - Support LFD Populization & Reset
        ID_LFD_LAUNCHER_POWER_ON_SUPPORT,
        ID_LFD_MAGIC_INFO_LITE_S,

        // #4781 Q93_ADD_SERIAL_LOG_POPUP
        ID_SERIAL_LOG,

        // BP Reset
        ID_BP_PMS_RESET,

        // #5124 SMART TVKit Svc Option For Reset
        ID_SVC_EER_RESET,
        ID_SVC_FACTORY_RESET,

        // #6271 [IPTV_SVC] Channel List Priority (IPTV-CIP)
        //SVC Item
        ID_SVC_NUM_OF_DTV,
        ID_SVC_NUM_OF_HDMI,
        ID_SVC_NUM_OF_COMP,
        ID_SVC_NUM_OF_AV,
        ID_SVC_NUM_OF_USBPORT,
        ID_SVC_HOTEL_POWER_ON_SOURCE,

        /// #4550 SMART2.0 Customize WB for Facotry.
        ID_WB_3D_A_RED_R,
        ID_WB_3D_A_RED_G,
        ID_WB_3D_A_RED_B,
        ID_WB_3D_A_GREEN_R,
        ID_WB_3D_A_GREEN_G,
        ID_WB_3D_A_GREEN_B,
        ID_WB_3D_A_BLUE_R,
        ID_WB_3D_A_BLUE_G,
        ID_WB_3D_A_BLUE_B,
        ID_WB_3D_A_YELLOW_R,
        ID_WB_3D_A_YELLOW_G,
        ID_WB_3D_A_YELLOW_B,
        ID_WB_3D_A_CYAN_R,
        ID_WB_3D_A_CYAN_G,
        ID_WB_3D_A_CYAN_B,
        ID_WB_3D_A_MAGENTA_R,
        ID_WB_3D_A_MAGENTA_G,
        ID_WB_3D_A_MAGENTA_B,
		
		/// #4550 SMART2.0 Customize WB for Facotry.
        ID_WB_S_RED_R,
        ID_WB_S_RED_G,
        ID_WB_S_RED_B,
        ID_WB_S_GREEN_R,
        ID_WB_S_GREEN_G,
        ID_WB_S_GREEN_B,
        ID_WB_S_BLUE_R,
        ID_WB_S_BLUE_G,
        ID_WB_S_BLUE_B,
        ID_WB_S_YELLOW_R,
        ID_WB_S_YELLOW_G,
        ID_WB_S_YELLOW_B,
        ID_WB_S_CYAN_R,
        ID_WB_S_CYAN_G,
        ID_WB_S_CYAN_B,
        ID_WB_S_MAGENTA_R,
        ID_WB_S_MAGENTA_G,
        ID_WB_S_MAGENTA_B,

		ID_FRC3D_ER_COUNT,

        /// #5196 SMART TV SI Customization Supported DisplayType.(small / large)
        ID_HOTEL_HOME_MENU_DISPLAY,

        // #3662 Home Menu (Editor)
        ID_HOTEL_HOME_MENU_EDITOR,

        /// #5196 SMART TV SI Customization Supported Auto StartType.(repeat / time)
        ID_HOTEL_HOME_MENU_AUTO_START,

        ID_HOTEL_APPLITE_ON_OFF,
        ID_HOTEL_APPLITE_ROOM_NUM_SETTING,

	    ID_NUM_OF_FANET_THREAD,
        // #5569 [2.0 N17] Time Channel Configuration for Hotel Package
        ID_HOTEL_TIME_CHANNEL_TYPE,
        ID_HOTEL_TIME_CHANNEL_NUM,

        // #3840 SMART TVKit With HLP 2.0 Support Factory Option
        ID_HOTEL_SUBOPT_DRM,

        // #5832 Hotel_LFD LFD_Menu_Power_On_Volume and Power_Volume_Edit
        ID_LFD_POWER_ON_VOLUME_EN,
        ID_LFD_POWER_ON_VOLUME,

        // #5836 Hotel_LFD LFD_MDC_ACK
        ID_LFD_MDC_BROADCAST_ACK,

        // #5837 Hotel_LFD LFD_User_Mode_Fast_Boot
        ID_USER_FASTBOOT_DEFAULT_VALUE,
        // #5476 OLED Silenz normal FW support for silenz Quick
        ID_LFD_INT_EXT_SAME_VOLUME,

        ID_SVC_INFO,
        ID_PREVENTING_IMPORT,

        // #6336 [IPTV CIP_SVC Open Validation] The related items adding in IPTV ID (FDC Ver,Scenario)
        ID_SVC_FLASH_START,
        ID_SVC_DDR_START,

        ID_POWER_FAIL_ERROR_COUNT,
        //N17_OLED
        ID_AGING_LINE_TEST,

        ID_GINGA_NCL_SUPPORT,//###_condex_b2
        ID_WB_MOVIE_N_CONTRAST,
        ID_SUPPORT_FAN,

        // #6370 Low Light Mode Support & 520 except Add
        ID_WB_MOVIE_W2_CONTRAST,
        ID_WB_MOVIE_W2_GGAIN,

        ID_WB_MOVIE_C_CONTRAST,
        ID_WB_MOVIE_C_RGAIN,
        ID_WB_MOVIE_C_GGAIN,
        ID_WB_MOVIE_C_BGAIN,
        ID_TWITTER_SOUND_TEST,

        // #6534 Factory Option add Lamp Brightness
        ID_LAMP_LUMINUNCE,
        // #6849 [LFD] DBTXII-B - Add adk update
        ID_SC_ADK_UPGRADE,
        ID_SC_MBR_UPGRADE,
        ID_LFD_CONSOLE_SUPPORT,
        ID_LFD_CONSOLE_PORT_NUMBER,
        ID_CERTIFICATION_ON_OFF,

        ID_COLOR_TEMPERATURE,
        ID_NUM_OF_HYBRID_TV,

        // #7232 [2019_RM160_REMOTE MONITORING] Remote Monitoring Log Setting on Factory Option
        ID_RM_LOG_TRANSMISSION, 
        ID_UART_ENABLE, 

        // 2020 Quavilor Pro NTRM2019-756
        ID_SUPPORT_DATA_SERVICE_JAVA,

        // #7475 [2020_BLUESILK][BIG DATA] System Check Data - S
        ID_WIFI_NO_DETECTION_COUNT,
        ID_WIFI_DETACHMENT_COUNT,
	  
        ID_BT_NO_DETECTION_COUNT,
        ID_BT_DETACHMENT_COUNT,
        ID_BT_MGT_OPEN_FAIL_COUNT,
        ID_BT_MGT_DISCONNECT_COUNT,
        // #7475 [2020_BLUESILK][BIG DATA] System Check Data - E

        //##6972 20SM8-B BlueSilk Vertical SD Card Test option
        ID_SD_CARD_TEST,
        
        // #7475 [2020_BLUESILK][BIG DATA] System Check Data - S
        ID_FAN_ERROR_COUNT,
        // #7475 [2020_BLUESILK][BIG DATA] System Check Data - E

        ID_ACM_MENU,

        // #7475 [2020_BLUESILK][BIG DATA] System Check Data - S
        ID_FACTORY_ENTRY_COUNT,
        ID_FACTORY_EXECUTION_HISTORY,
        ID_FACTORY_RESET_HISTORY,
        // #7475 [2020_BLUESILK][BIG DATA] System Check Data - E

        ID_SUPPORT_MINIBROWSER,
		ID_IRB_DELAY_TIME, 

		//2021 Popatop
		ID_HOTEL_CONTACT_QUAVILOR,

        // #8593 Popato 2021 Poplinnk
        // 2021.10.18 Fastboot value(UAA : Auto, OFF)
        ID_HOTEL_USER_FASTBOOT_DEFAULT_VALUE,

        // #8507 [2020_RM130][BIG DATA] Data Sync, FRC3D Check option - S 
        ID_DATA_SYNC_STATUS,
        ID_FRC3D_REBOOTING_ONOFF,
        // #8507 [2020_RM130][BIG DATA] Data Sync, FRC3D Check option - E

        ID_DATA_SYNC_INIT, 
        // #8507 [2020_RM130][BIG DATA] Data Sync, FRC3D Check option
        ID_SERDES_ERROR_COUNT,
        ID_SERDES_RESET_COUNT,
        ID_SERDES_WATCHDOG_ON_OFF,

        ID_HOTEL_TTX_MODE,         // #8754 [23NVL] Support TTX Mono mode Function
        ID_SVC_LVDS_TEST,

        // #8961 [23SV NE6] 23SV전략PC RGB Advanced Dimming 제어 option 추가
        ID_PC_DIMMING_SUPPORT,
      
// #8987 Singapore AirChannel navigation UI
        ID_UNIQUE_TRIPLET,

        // #9768   (23SV_Y2J)
        // #9703 FSFav Test
        ID_FS_FAV,

        ID_SCSA_SUPPORT,   //#8864 QASSH-1287_[Direct] allshare playy direct 테스트 시 사진 공유 테스트 동영상공유편 에러 문의
        
        // #9584 [DEV]Support 모델별 채널 맵 적용
        ID_V_APP,

        ID_SUPPORT_NONSMART,
        
        // #9782 N101 Tizen SVC Option with 3.0
        // 20year product
        ID_SVC_SERIAL_NUMBER,
        ID_SVC_WRITING_SN,

        ID_LFD_ACM_BACKLIGHT,

		ID_SPEAKER_TYPE,
        ID_CAPTURE_RECORDING_SUPPORT,
        ID_BTV_CURVED_ONOFF,

        ID_AFRICAN_CINEMA_MODE,
        ID_INDIAN_CINEMA_MODE,

        // #10395 UX/UI of Dynamic Backlight menu 
        ID_PWM_MAX,

        ID_VD_PRINT,

        // #11205 자가진단
        ID_WIFI_ER_COUNT,
        ID_BT_ER_COUNT,
        ID_CAMERA_ER_COUNT,

        ID_CRICKET_SCORE,

        //#11305 [DX_사용자케어] DX-SH8412HV 430 H PRO모델
        ID_NUM_OF_HDBT,

        // Hotel mode HP management
        ID_HOTEL_SUBOPT_HP_MANAGEMENT,
        ID_HOTEL_HEADPHONE_MODE_ON_OFF,
        ID_HOTEL_DEFAULT_HP_VOLUME,
        ID_HOTEL_MAIN_SPEAKER_ON_OFF,

        ID_HOTEL_LED_STANDBY,

        ID_HOTEL_TOOL_DISPLAY,

        ID_HOTEL_WIDGET_RESOLUTION,
        ID_HOTEL_GALLERY_MODE_EDITOR,
        ID_HOTEL_BT_MUSIC_PLAYER,

        ID_PAKISTAN_CINEMA_MODE,
        ID_AUDIENCE_MEASUREMENT,
        ID_AUTO_SOURCE_SWITCHING,
        ID_AUDIENCE_MEASUREMENT_MODE,

        ID_HOTEL_FACTORY_LOCK,


        ID_SHOP_PEAKMODE,

        // #12643 Phy Sleep Mode support Action
        ID_PHY_SLEEP_MODE,
        ID_PWM_MLU,
        ID_PWM_MLD,
        ID_ANA_MLD,
        ID_PCR_VALUE_CONTROL,
        // ##12774 의료용 모니터_FW기능 요청
                
        ID_HOTEL_SUBOPT_VIRTUAL_STANDBY, 

        ID_HOTEL_REBOOT_TIME, 

        ID_HOTEL_REACH_NETWORK_MODE,

        ID_HOTEL_REACH_SERVER_IP,

        ID_HOTEL_SUBOPT_HMS,

        /// <summary>
        /// These twelve members take 857 to 868. Renaming one of them in place keeps every later
        /// value up to IS_SPECIAL_ID_LAST unchanged. Adding a new name elsewhere in the run instead
        /// moves the marker onto the 884 pin.
        /// </summary>
        ID_HOTEL_DUMMY_ITEM_1,
        ID_HOTEL_DUMMY_ITEM_2,
        ID_HOTEL_DUMMY_ITEM_3,
        ID_HOTEL_DUMMY_ITEM_4,
        ID_HOTEL_DUMMY_ITEM_5,
        ID_HOTEL_DUMMY_ITEM_6,
        ID_HOTEL_DUMMY_ITEM_7,
        ID_HOTEL_DUMMY_ITEM_8,
        ID_HOTEL_DUMMY_ITEM_9,
        ID_HOTEL_DUMMY_ITEM_10,
        ID_HOTEL_DUMMY_ITEM_11,
        ID_HOTEL_DUMMY_ITEM_12,

        ID_HOTEL_REACH_SERVER_VERSION,

        ID_NO_SIGNAL,
        ID_SCREEN_MIRRORING,

        ID_USER_PWM_MAX,
        ID_USER_PWM_MAX2,
        ID_PWM_MAX2,
        ID_HOTEL_FACTORY_LOCK_PWD_POPUP,
        // ##12193 Hospitality_HMS Mode
        ID_HOTEL_HMS_MODE,
        ID_HOTEL_HMS_SERVER_URL,
        ID_HOTEL_HMS_GATEWAY_ROLE,
        ID_HOTEL_HMS_ROOM_NO,
        // ###12787 자가진단 Service Discovery 기능 추가
        ID_HOTEL_SERVICE_DISCOVERY,
        ID_HOTEL_LAN_OUT,

        // ## 12546 [ERP 대응][FW_23SV_EU NT] SHARP EMC Support 추가
        ID_SHARP_EMC,

        /// <summary>
        /// Counting from ID_WB_APP_MOVIE_N_RGAIN at 628, this marker is 883 and ID_SHARP_EMC is
        /// 882. Every member declared after it has an explicit value of 884 or more, so a range
        /// bounded by this marker never covers them.
        /// </summary>
        IS_SPECIAL_ID_LAST,

        //#13129 Security_Mode_ID_Change
        ID_HOTEL_PWD_SETTING_SECURITY_MODE2 = 884,



        //2021 HG LMPT Specific customer model item

        //ID_2 : customer selection
        //####################
        ID_HOTEL_CABLE_MODEM = 911,
        ID_HOTEL_CABLE_MODEM_POWER,
        ID_HOTEL_CABLE_MODEM_LOG,


                //ID_3 : channel list selection
                //####################
        ID_HOTEL_LNB_TYPE = 915,
        ID_HOTEL_TALTANEX,


                //ID_4 : etc
                //####################
                ID_HOTEL_GENRE_RESET,

        // modes of the ID = 1000
        // ## big endian
        ID_NEGATIVE = 1000,
        ID_HOTEL_MODE_ITEM,

        ID_SIRCH_VERSION,
        ID_HOTEL_LOGO_CLK,

        ID_CHANNEL_BANK_CLK,
        ID_HOTEL_GENRE_TV_EDITOR,

        ID_HOTEL_GENRE_TV_CLK,
        ID_SIRCH_HOME_POWERON,

        ID_SIRCH_HOME_,	//2018.7.23
        ID_SIRCH_HOME_CHANNEL,

        ID_SIRCH_HOME_SIRCH,
        ID_SIRCH_HOME_MYCHANNEL,

        // ## ID_HOSPITALITY_MODE for osd target
        ID_HOSPITALITY_MODE = 1012,
        // ## 373, 390, 445, id_si_vendor(factory item) hospitality_mode에 따라 index_1/manual_2 탭 변경
        SI_VENDOR_MODE,

        ID_SIRCH_HOME_SECURITY,
    };
}
