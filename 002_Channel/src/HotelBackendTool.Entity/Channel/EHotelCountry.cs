/*
 * Identifies the countries a hotel channel list can be set up for, plus an all-countries value
 * used to initialise the list.
 */
namespace HotelBackendTool.Entity.Channel
{
    /// <summary>
    /// ホテルで扱うこととなる国
    /// </summary>
    public enum EHotelCountry
    {
        /// <summary>チャンネルリストの初期化に使用</summary>
        HOTEL_COUNTRY_ALL = 0xFF,
        /// <summary>
        /// UNKNOWN shares 0xFF with ALL, so the two cannot be told apart by value, and turning 0xFF
        /// back into a name may give either.
        /// </summary>
        HOTEL_COUNTRY_UNKNOWN = HOTEL_COUNTRY_ALL,

        /// <summary>
        /// Countries count up from 0 in written order, so USA is 19 and MAX is 20, the number of
        /// listed countries.
        /// </summary>
        HOTEL_COUNTRY_AUSTRIA = 0,
        HOTEL_COUNTRY_BELGIUM,
        HOTEL_COUNTRY_CHINA,
        HOTEL_COUNTRY_DENMARK,
        HOTEL_COUNTRY_FINLAND,
        HOTEL_COUNTRY_FRANCE,
        HOTEL_COUNTRY_GERMANY,
        HOTEL_COUNTRY_GREECE,
        HOTEL_COUNTRY_ITALY,
        HOTEL_COUNTRY_JAPAN,
        HOTEL_COUNTRY_NETHERLANDS,
        HOTEL_COUNTRY_NORWAY,
        HOTEL_COUNTRY_PORTUGAL,
        HOTEL_COUNTRY_RUSSIA,
        HOTEL_COUNTRY_SOUTHKOREA,
        HOTEL_COUNTRY_SPAIN,
        HOTEL_COUNTRY_SWEDEN,
        HOTEL_COUNTRY_TURKEY,
        HOTEL_COUNTRY_UK,
        HOTEL_COUNTRY_USA,
        /// <summary>ホテル配信で使用する国の最大数</summary>
        HOTEL_COUNTRY_MAX,
    }
}
