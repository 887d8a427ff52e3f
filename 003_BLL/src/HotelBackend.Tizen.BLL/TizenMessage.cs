namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Error numbers of TizenFactoryCloneParser; they are the numbers of ErrorCodes.
    /// </summary>
    public enum TizenMessage
    {
        TIZEN_PARSER_FACTORY_CLONE_BIN_NOT_FOUND = (int)ErrorCodes.ER_FACTORY_CLONE_NOT_EXIST,
        TIZEN_PARSER_DFC_CHECKSUM_NOT_MATCHED = (int)ErrorCodes.ER_FACTORY_CLONE_NOT_VALID,
        TIZEN_PARSER_FACTORY_CLONE_INVALID = (int)ErrorCodes.ER_FACTORY_CLONE_PARSER,
        TIZEN_PARSER_FACTORY_CLONE_HOSPITALITY_FAIL = (int)ErrorCodes.ER_FACTORY_CLONE_UPDATE_HOSPITALITY,
    }
}
