namespace HotelBackendTool.Entity.Channel
{
    //リモピンがenum数値を大きく使うため、最大数を下げてます
    /// <summary>
    /// お気に入り列挙型
    /// </summary>
    public enum EFavorite
    {
        /// <summary>お気に入り１</summary>
        FAVORITE_CHANNEL_1,
        /// <summary>お気に入り２</summary>
        FAVORITE_CHANNEL_2,
        /// <summary>お気に入り３</summary>
        FAVORITE_CHANNEL_3,
        /// <summary>お気に入り４</summary>
        FAVORITE_CHANNEL_4,
        /// <summary>お気に入り５</summary>
        FAVORITE_CHANNEL_5,
        /// <summary>コードで使用する際、配列の数を決めるのに使われています</summary>
        FAVORITE_CHANNEL_MAX
    }
}
