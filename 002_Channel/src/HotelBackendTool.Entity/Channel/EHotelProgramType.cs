namespace HotelBackendTool.Entity.Channel
{
    /// <summary>
    /// チャンネルタイプ
    /// </summary>
    public enum EHotelProgramType
    {
        /// <summary>通常</summary>
        HOTEL_PROGRAM_TYPE_NORMAL = 1 << 0,
        /// <summary>プロテクトのかかったチャンネル</summary>
        HOTEL_PROGRAM_TYPE_PROTECTED = 1 << 1,
        /// <summary>データが入っていない慣わしのチャンネル</summary>
        HOTEL_PROGRAM_TYPE_INFO = 1 << 2,
        /// <summary>ラジオ</summary>
        HOTEL_PROGRAM_TYPE_RADIO = 1 << 3,
        /// <summary>データベースから消されたチャンネル</summary>
        HOTEL_PROGRAM_TYPE_DELETE = 1 << 4
    }
}
