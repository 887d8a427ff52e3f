namespace HotelBackendTool.Entity.Channel
{
    /// <summary>
    /// チャンネル種類　ビット管理用列挙
    /// </summary>
    public enum EHotelGenreMask
    {
        /// <summary>ニュースMASK</summary>
        HOTEL_GENRE_MASK_NEWS = 1 << 0,
        /// <summary>RadioMASK</summary>
        HOTEL_GENRE_MASK_RADIO = 1 << 1,
        /// <summary>エンターテイメント MASK</summary>
        HOTEL_GENRE_MASK_ENTERTAINMENT = 1 << 2,
        /// <summary>スポーツMASK</summary>
        HOTEL_GENRE_MASK_SPORT = 1 << 3,
        /// <summary>hotelMASK</summary>
        HOTEL_GENRE_MASK_HOTEL = 1 << 4,
    }
}
