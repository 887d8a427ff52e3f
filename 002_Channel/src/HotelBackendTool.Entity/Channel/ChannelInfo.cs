/*
 * Defines three channel data shapes. ChannelInfo is a mutable class of auto-properties in which
 * most numbers are Nullable, so a new instance reads null for each until set, while frequency,
 * symbol rate and PLP id are kept as strings. ChannelInfoForGenre pairs a genre id with a name and
 * carries a static room-type count. ChannelInfo_new is a small struct whose fields are plain,
 * non-nullable values, with frequency as a float.
 */
using System;

namespace HotelBackendTool.Entity.Channel
{
    public class ChannelInfo
    {
        /// <summary>
        /// The backing field starts as string.Empty, so extName reads empty rather than null on a
        /// new object, unlike the other string properties; the setter stores whatever it gets, null
        /// included.
        /// </summary>
        private string m_extName = string.Empty;

        public ChannelInfo()
        {
        }
        public bool IsItemSelected { get; set; }
        public Nullable<int> number { get; set; }
        public string channelName { get; set; }
        public Nullable<int> programNumber { get; set; }
        public Nullable<int> LCN { get; set; }
        public Nullable<int> ptcNumber { get; set; }
        public Nullable<int> majorNumber { get; set; }
        public Nullable<int> minorNumber { get; set; }
        public Nullable<int> serviceId { get; set; }
        public Nullable<int> serviceType { get; set; }
        public Nullable<int> antennaType { get; set; }
        public Nullable<int> tunerType { get; set; }
        public Nullable<int> roomType { get; set; }
        public Nullable<byte> favorite { get; set; }
        public Nullable<int> bank1 { get; set; }
        public Nullable<int> bank2 { get; set; }
        public Nullable<int> bank3 { get; set; }
        public string frequency { get; set; }
        public Nullable<byte> colorSystem { get; set; }
        public Nullable<byte> soundSystem { get; set; }
        public string programType { get; set; }
        public Nullable<byte> modulation { get; set; }
        public Nullable<int> bandwidth { get; set; }
        public string symbolRate { get; set; }
        public string satelliteName { get; set; }
        public Nullable<byte> satelliteFEC { get; set; }
        public Nullable<byte> polarization { get; set; }
        public string svcProvider { get; set; }
        public Nullable<byte> programGuide { get; set; }
        public string extName
        {
            get { return m_extName; }
            set { m_extName = value; }
        }
        /// <summary>
        /// Unlike its neighbours, hidden is a plain byte and reads 0 on a new object instead of
        /// null.
        /// </summary>
        public byte hidden { get; set; }
        public string plpid { get; set; }

        public string strDispnum { get; set; }
        public Nullable<int> tsId { get; set; }
        public Nullable<int> videoPid { get; set; }
        public Nullable<int> pcr { get; set; }
        public Nullable<int> originNetId { get; set; }
        public Nullable<int> networkId { get; set; }
        public Nullable<int> transportStreamId { get; set; }
        public Nullable<int> scrambled { get; set; }
        public Nullable<byte> ProviderIndex { get; set; }
        public Nullable<int> satelliteProgType { get; set; }
        public Nullable<int> dummyShort { get; set; }
        public Nullable<int> dummyShort1 { get; set; }
        public Nullable<byte> tType { get; set; }
        public Nullable<byte> tRemember { get; set; }
        public Nullable<byte> tExist { get; set; }
        public string url { get; set; }
        public Nullable<byte> ProgramTypeNumber { get; set; }
        public Nullable<byte> videoEncodeType { get; set; }
        public Nullable<int> horizontalRes { get; set; }
        public Nullable<int> verticalRes { get; set; }
        public Nullable<byte> definedResolution { get; set; }
        public Nullable<byte> dummyChar2 { get; set; }
        public Nullable<byte> serviceStatus { get; set; }
        /// <summary>
        /// The array itself is null until assigned, and each element may also be null.
        /// </summary>
        public Nullable<int>[] channelGenre { get; set; }
        public Nullable<byte> scrambledInPMT { get; set; }
        public Nullable<byte> dpServiceTheme { get; set; }
    }
    public struct ChannelInfoForGenre
    {
        /// <summary>
        /// Static and writable, so the one value of 3 is shared by every caller, and changing it
        /// changes it everywhere at once.
        /// </summary>
        public static int TotalRoomtypes = 3;
        /// <summary>
        /// 用于存储 Genre ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 用于存储 Genre 名字
        /// </summary>
        public string name { get; set; }
    }
    /// <summary>
    /// As a struct, default(ChannelInfo_new) has all numbers zero and channelName null, and
    /// assigning it to another variable copies every field.
    /// </summary>
    public struct ChannelInfo_new
    {
        public ushort programNumber { get; set; }
        public byte colorSystem { get; set; }
        public byte soundSystem { get; set; }
        public byte programType { get; set; }
        public float frequency { get; set; }
        public string channelName { get; set; }
        public byte modulation { get; set; }
    }
}
