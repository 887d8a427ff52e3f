/*
 * Holds one ATSC channel record in sequential field order: identifiers, display flags, hotel
 * settings, URL, name, favourite order, PTC, data type and crc, followed by a channel map id that
 * the DVB record lacks.
 */
using System;
using System.Runtime.InteropServices;

namespace HotelBackendTool.Entity.Channel
{
    /// <summary>
    /// ATSCチャンネル情報
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EIPChannelATSC
    {
        public UInt16 t_major;
        public UInt16 t_minor;
        public UInt16 t_programNumber;
        public UInt16 t_originNetId;
        public Int32 t_transportStreamId;
        public Byte t_remember;
        public Byte t_hidden;
        public Byte t_serviceType;
        public Byte t_modulationMode;
        public Byte t_hotelBank;
        public string t_url;
        public Byte t_hotelProgramType;
        public Byte t_exist;
        /// <summary>
        /// pad2 and pad3 are named as padding; keep them in place, since removing them shifts every
        /// later field in the sequential layout.
        /// </summary>
        public Byte pad2;
        public Byte pad3;

        /// <summary>[EXT_TWINSTAR_HOTEL_MONITOR]サイドバー制御拡張部分(14byte)の後が開始アドレスになります</summary>
        public string t_channelName;

        // UserData 20byte
        public Int32[] t_favoritesOrder; /* char [FAVORITE_CHANNEL_MAX] */
        public UInt16 t_ptc;	//PTC情報用
        public Byte t_type; //データ形式（Analog / Digital / others）
        public Byte crc;	//泥ファイル判定用

        // チャンネル情報用追加パラメータ
        public Int32 channel_id_Map;
    }
}
