namespace HotelBackend.Tizen2018.BLL
{
    /// <summary>
    /// Error codes of TizenFactoryCloneParser (the numbers of ErrorCodes)
    /// </summary>
    public enum TizenErrorCodes
    {
        /// <summary>
        /// FactoryClone.dat does not exist.
        /// </summary>
        ErrorFactoryCloneDatFileMissing = 158,
        /// <summary>
        /// FactoryClone.dat checksum does not match.
        /// </summary>
        ErrorCrcMismatch = 159,
        /// <summary>
        /// Error in UpdateModelInformation.
        /// </summary>
        ErrorDuringHospitalityObjParsing = 165,
        /// <summary>
        /// Error in UpdateHospitlaityData.
        /// </summary>
        ErrorDuringHospitalityDataParsing = 166
    }
}
