namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Failures of TizenClone's path and zip steps; they are the numbers of ErrorCodes.
    /// </summary>
    public enum ExceptionCode
    {
        UpdatePathInformation = (int)ErrorCodes.ER_TIZEN_CLONE_UPDATE_PATH,
        CloneUpdateOperationPath = (int)ErrorCodes.ER_TIZEN_CLONE_UPDATE_OPER_PATH,
        CloneInsertOperationPath = (int)ErrorCodes.ER_TIZEN_CLONE_INSERT_OPER_PATH,
        ZipServiceDataBase = (int)ErrorCodes.ER_TIZEN_CLONE_ZIP,
        UnZipServiceDataBase = (int)ErrorCodes.ER_TIZEN_CLONE_UN_ZIP,
    }
}
