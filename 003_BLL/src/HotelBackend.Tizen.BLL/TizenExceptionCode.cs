namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Error numbers printed by the jobs; they are the numbers of ErrorCodes.
    /// </summary>
    public enum TizenExceptionCode
    {
        UnkownError = (int)ErrorCodes.ER_UNKNOWN,
        ErrorWhileUpdatingHospitality = (int)ErrorCodes.ER_LOAD_TIZEN_CLONE_EXECUTE,
        ErrorWhileGettingHospitalityInformation = (int)ErrorCodes.ER_LOAD_TIZEN_CLONE_HOSPITALITY,
        ErrorWhileGettingXMLInformation = (int)ErrorCodes.ER_LOAD_TIZEN_CLONE_XML,
        ErrorWhileLoadingFiles = (int)ErrorCodes.ER_LOAD_TIZEN_CLONE_CHANNEL_FILES,
        ErrorWhileGettingModelInformation = (int)ErrorCodes.ER_PROP_TIZEN_CLONE_MODELINFO,
        ErrorWhileSavingEPG = (int)ErrorCodes.ER_PROP_TIZEN_CLONE_SaveEPG,
        NullTizenXMLConfigObject = (int)ErrorCodes.ER_DESERIALIZE_OUTPUT,
        DeserializeReturnNullObject = (int)ErrorCodes.ER_DESERIALIZE_XML,
        DeserializeError = (int)ErrorCodes.ER_DESERIALIZE_GET,
        PathNotExist = (int)ErrorCodes.ER_PRODUCTCLONEINFO_PATH_NOT_EXISTS,
        SavingProductCloneModel = (int)ErrorCodes.ER_PRODUCTCLONEINFO_ERROR,
    }
}
