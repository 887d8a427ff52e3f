namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Error numbers (as text, for TizenException messages) of the properties, XML, validate.txt and Vconf.json steps;
    /// they are the numbers of ErrorCodes.
    /// </summary>
    public static class ErrorOutput
    {
        public const string TizenSavePropertiesError = "114";
        public const string TizenModelConfigurationFileParsingError = "115";
        public const string TizenFactoryPropertiesGenerationError = "116";
        public const string TizenChannelPropertiesGenerationError = "117";
        public const string SerializeTizenPropertiesError = "118";
        public const string TizenConfigFileNotExists = "119";
        public const string TizenXMLFileGenerationError = "138";
        public const string TizenValidateTxtFileDirectoryNotExists = "145";
        public const string TizenValidateTxtFileGenerationError = "146";
        public const string TizenValidateTxtFileFileoOpenError = "147";
        public const string TizenVconfFileGenerationError = "148";
        public const string TizenVconfFileDoesNotExists = "149";
        public const string TizenValidateTxtDirDoesNotExists = "151";
        public const string TizenVconfFileWriteError = "152";
    }
}
