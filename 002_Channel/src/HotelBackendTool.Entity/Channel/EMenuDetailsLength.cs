namespace HotelBackendTool.Entity.Channel
{
    /// <summary>
    /// MENU_DETAILSフォーマットで使用されるバッファ長
    /// </summary>
    public enum EMenuDetailsLength
    {
        /// <summary> BACKGROUND_IMAGEは最大32バイト </summary>
        BACKGROUND_IMAGE_LENGTH = 32,
        /// <summary> MENU_TITLEは最大64バイト </summary>
        MENU_TITLE_LENGTH = 64,
        /// <summary> MENU_CONTENTは最大1024バイト </summary>
        MENU_CONTENT_LENGTH = 1024,
        /// <summary> MENU_LOGO_PATHは最大32バイト </summary>
        MENU_LOGOPATH_LENGTH = 32,
        /// <summary> MENU_LOGOデータ　ファイルの最大サイズ200kB </summary>
        MENU_LOGO_SIZE = 200 * 1000,
    }
}
