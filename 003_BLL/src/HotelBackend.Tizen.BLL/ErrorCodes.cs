/*
 * Numbered error codes for the Tizen clone back end, each carrying a human-readable message in a
 * Description attribute that can be read back from the enum field by reflection. Values are set
 * explicitly and fall in bands with gaps between them, one band per area: clone load, clone save,
 * properties, path and zip handling, deserialisation, product clone info, validation, vconf JSON,
 * factory clone, configuration, model info, and ATSC and DVB channel load and save. The explicit
 * numbers keep every code stable when members are added or reordered.
 */
using System.ComponentModel;
namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Added for Generating Error Codes.
    /// </summary>
    public enum ErrorCodes
    {
        /// <summary>
        /// Zero is the default of any ErrorCodes variable, so an unset field reads as NONE rather
        /// than as an error.
        /// </summary>
        [Description("None.")]
        NONE = 0,

        /// <summary>
        /// Catch-all for failures that have no code of their own; every numbered code lies above
        /// it.
        /// </summary>
        [Description("Unknown error.")]
        ER_UNKNOWN = 100,

        /// <summary>
        /// 101 to 104 cover loading a clone: the Execute step and then its hospitality, XML and
        /// channel-file stages.
        /// </summary>
        [Description("Error Number 101 : Error in LoadTizenCLone Execute method.")]
        ER_LOAD_TIZEN_CLONE_EXECUTE = 101,

        [Description("Error Number 102 : Error in LoadTizenClone class LoadHospitalityData method.")]
        ER_LOAD_TIZEN_CLONE_HOSPITALITY = 102,

        [Description("Error Number 103 : Error in LoadTizenClone class LoadXMLInformation method.")]
        ER_LOAD_TIZEN_CLONE_XML = 103,

        [Description("Error Number 104 : Error in LoadTizenClone class LoadChannelFiles method.")]
        ER_LOAD_TIZEN_CLONE_CHANNEL_FILES = 104,

        /// <summary>
        /// 105 to 108 mirror the load codes for saving a clone, adding the model information stage.
        /// </summary>
        [Description("Error Number 105 : Error in SaveTizenClone Execute method.")]
        ER_SAVE_TIZEN_CLONE_EXECUTE = 105,

        [Description("Error Number 106 : Error in SaveTizenClone class GetModelInformation method.")]
        ER_SAVE_TIZEN_CLONE_MODELINFO = 106,

        [Description("Error Number 107 : Error in SaveTizenClone class SaveHospitalityFiles method.")]
        ER_SAVE_TIZEN_CLONE_HOSPITALITY = 107,

        [Description("Error Number 108 : Error in SaveTizenClone class SaveChannelFiles method.")]
        ER_SAVE_TIZEN_CLONE_CHANNEL_FILES = 108,

        /// <summary>
        /// 114 to 120 belong to saving properties; 119 reports a missing factory configuration file
        /// rather than a failing method.
        /// </summary>
        [Description("Error Number 114 : Error in SaveTizenProperties Execute method.")]
        ER_PROP_TIZEN_CLONE_EXECUTE = 114,

        [Description("Error Number 115 : Error in SaveTizenProperties class GetModelInformation method.")]
        ER_PROP_TIZEN_CLONE_MODELINFO = 115,

        [Description("Error Number 116 : Error in SaveTizenProperties class ReadFactoryConfiguration method.")]
        ER_PROP_TIZEN_CLONE_READ_FACTORY = 116,

        [Description("Error Number 117 : Error in SaveTizenProperties class GetModelChannelType method.")]
        ER_PROP_TIZEN_CLONE_MODEL_CHANNEL_TYPE = 117,

        [Description("Error Number 118 : Error in SaveTizenProperties class SerializePropertiesToXML method.")]
        ER_PROP_TIZEN_CLONE_SERIALIZE = 118,

        [Description("Error Number 119 : Factory configuration file does not exists.")]
        ER_PROP_TIZEN_CLONE_FACTORY_CONFIG_NOT_EXIST = 119,

        [Description("Error Number 120 : Error in SaveTizenProperties class SaveEPG method.")]
        ER_PROP_TIZEN_CLONE_SaveEPG = 120,

        /// <summary>
        /// 125 to 129 cover path updates for update and insert operations, and zipping and
        /// unzipping the service database.
        /// </summary>
        [Description("Error Number 125 : Error in TizenClone class UpdatePathInformation Method.")]
        ER_TIZEN_CLONE_UPDATE_PATH = 125,

        [Description("Error Number 126 : Error in TizenClone class CloneUpdateOperationPath Method.")]
        ER_TIZEN_CLONE_UPDATE_OPER_PATH = 126,

        [Description("Error Number 127 : Error in TizenClone class CloneInsertOperationPath Method.")]
        ER_TIZEN_CLONE_INSERT_OPER_PATH = 127,

        [Description("Error Number 128 : Error in TizenClone class ZipServiceDataBase Method.")]
        ER_TIZEN_CLONE_ZIP = 128,

        [Description("Error Number 129 : Error in TizenClone class ZipServiceDataBase Method.")]
        ER_TIZEN_CLONE_UN_ZIP = 129,

        /// <summary>
        /// 135 to 138 concern parsing output and XML deserialisation and serialisation.
        /// </summary>
        [Description("Error Number 135 : Error while parsing output.")]
        ER_DESERIALIZE_OUTPUT = 135,

        [Description("Error Number 136 : Error while Deserializing xml.")]
        ER_DESERIALIZE_XML = 136,

        [Description("Error Number 137 : Error in DeserializeXML class GetDeserialInfo method.")]
        ER_DESERIALIZE_GET = 137,

        [Description("Error Number 138 : Error in DeserializeXML class GetDeserialInfo method.")]
        ER_GENERATE_SERIALIZE = 138,

        /// <summary>
        /// 139 and 140, and likewise 145 and 146, split a missing path from any other failure while
        /// saving, so callers can tell the two apart; 147 is the hashing step of validation.
        /// </summary>
        [Description("Error Number 139 : Save ProductCloneInfo(), path not exist.")]
        ER_PRODUCTCLONEINFO_PATH_NOT_EXISTS = 139,

        [Description("Error Number 140: Error while saving SaveProductCloneInfo.")]
        ER_PRODUCTCLONEINFO_ERROR = 140,

        [Description("Error Number 145 : Save ValidateTxtFile, path not exist.")]
        ER_VALIDATE_PATH_NOT_EXISTS = 145,

        [Description("Error Number 146: Error while saving ValidateTxtFile.")]
        ER_VALIDATE_ERROR = 146,

        [Description("Error Number 147: Error in ValidateTxtFile class CalculateHashValue method.")]
        ER_VALIDATE_HASHERROR = 147,

        /// <summary>
        /// 148 to 152 cover the vconf JSON file; 149 and 151 are the missing-path cases for reading
        /// and writing, and 150 and 152 are the other failures.
        /// </summary>
        [Description("Error Number 148 : Error in VconfJsonFile class WriteVconfJsonFile method.")]
        ER_VCONFJSON_WRITE = 148,

        [Description("Error Number 149: Error in VconfJsonFile class readVconfJsongFile method. Read path does not exists.")]
        ER_VCONFJSON_READ_VCONF_FILE_NOT_EXISTS = 149,

        [Description("Error Number 150: Error in VconfJsonFile class readVconfJsongFile method. ")]
        ER_VCONFJSON_READ_VCONF = 150,

        [Description("Error Number 151: Error in VconfJsonFile class write_VconfJson method. Output path does not exists.")]
        ER_VCONFJSON_WRITE_OUTPUT_NOT_EXISTS = 151,

        [Description("Error Number 152: Error in VconfJsonFile class write_VconfJson method.")]
        ER_VCONFJSON_WRITE_VCONF = 152,

        /// <summary>
        /// 158 and 159 separate a missing Factoryclone.dat from one that exists but is invalid.
        /// </summary>
        [Description("Error Number 158: Path to Factoryclone.dat does not exist.")]
        ER_FACTORY_CLONE_NOT_EXIST = 158,

        [Description("Error Number 159: Factoryclone.dat is not valid.")]
        ER_FACTORY_CLONE_NOT_VALID = 159,

        /// <summary>
        /// 165 to 167 cover parsing and saving the factory clone; 168 reports a missing
        /// configuration file.
        /// </summary>
        [Description("Error Number 165: Error in TizenFactoryCloneParser class UpdateModelInformation method.")]
        ER_FACTORY_CLONE_PARSER = 165,

        [Description("Error Number 166: Error in TizenFactoryCloneParser class UpdateHospitlaityData method.")]
        ER_FACTORY_CLONE_UPDATE_HOSPITALITY = 166,

        [Description("Error Number 167: Error in TizenFactoryCloneSave class SaveTizenFactoryService method while saving FactoryClone.dat.")]
        ER_FACTORY_CLONE_SAVE = 167,

        [Description("Error Number 168: Configuration File doesnt not exist.")]
        ER_FACTORY_CLONE_CONFIG_NOT_EXIST = 168,

        /// <summary>
        /// 174 to 176 are failures while reading the configuration file and updating the
        /// hospitality menu list.
        /// </summary>
        [Description("Error Number 174: Error in TizenHospitalityConfigurationParser class ReadTizenHospitalityConfig method while reading Configuration file.")]
        ER_FACTORY_CLONE_CONFIG_READ = 174,

        [Description("Error Number 175: Error in TizenHospitalityConfigurationParser class XmlParseFactoryNode method while reading Configuration file.")]
        ER_FACTORY_CLONE_CONFIG_XML_READ = 175,

        [Description("Error Number 176: Error in TizenHospitalityConfigurationParser class UpdateHospitalityMenuList.")]
        ER_FACTORY_CLONE_CONFIG_UPDATE_LIST = 176,

        /// <summary>
        /// 183 to 185 cover model info: 183 is for an empty model, series, panel size or software
        /// name, 184 for a missing path and 185 for a failed read.
        /// </summary>
        [Description("Error Number 183: Error in class TizenModelInfoParser. Either model,series,panelSize or software name is empty.")]
        ER_MODEL_PARSER_EMPTY = 183,

        [Description("Error Number 184: Error in class TizenModelInfoParser. ModelInfo Path not exists.")]
        ER_MODEL_PARSER_PATH_NOT_EXIST = 184,

        [Description("Error Number 185: Error in TizenModelInfoParser class ReadModelInfo method while reading modelinfo xml.")]
        ER_MODEL_PARSER_READ = 185,

        /// <summary>
        /// 191 to 193 are ATSC channel loading: creating the factory, filling the serialisation
        /// classes, and filling the collection in general.
        /// </summary>
        [Description("Error Number 191: Error in Loading ATSC channels in class LoadATSCChannelFiles CreateFactory method.")]
        ER_LOAD_ATSC_CREATE_FACTORY = 191,

        [Description("Error Number 192: Error in LoadATSCChannelFiles class FillCollection method while filling serialization classes.")]
        ER_LOAD_ATSC_FILL_COLL_SERIAL = 192,

        [Description("Error Number 193: Error in LoadATSCChannelFiles class FillCollection method.")]
        ER_LOAD_ATSC_FILL_COLL = 193,

        /// <summary>
        /// 198 to 200 repeat that pattern for DVB channel loading, seven above the ATSC codes.
        /// </summary>
        [Description("Error Number 198: Error in Loading DVB channels in class LoadDVBChannelFiles CreateFactory method.")]
        ER_LOAD_DVB_CREATE_FACTORY = 198,

        [Description("Error Number 199: Error in LoadDVBChannelFiles class FillCollection method while filling serialization classes.")]
        ER_LOAD_DVB_FILL_COLL_SERIAL = 199,

        [Description("Error Number 200: Error in LoadDVBChannelFiles class FillCollection method.")]
        ER_LOAD_DVB_FILL_COLL = 200,

        /// <summary>
        /// 204 to 207 are channel saving, ATSC first and DVB second, each with a factory code and a
        /// save-to-table code.
        /// </summary>
        [Description("Error Number 204: Error in Saving  ATSC channels in class SaveATSCChannelFiles CreateFactory method.")]
        ER_SAVE_ATSC_CREATE_FACTORY = 204,

        [Description("Error Number 205: Error in SaveATSCChannelFiles class SaveToTable method.")]
        ER_SAVE_ATSC_SAVE_CHANNEL = 205,

        [Description("Error Number 206: Error in Saving  DVB channels in class SaveDVBChannelFiles CreateFactory method.")]
        ER_SAVE_DVB_CREATE_FACTORY = 206,

        [Description("Error Number 207: Error in SaveDVBChannelFiles class SaveToTable method.")]
        ER_SAVE_DVB_SAVE_CHANNEL = 207,

        /// <summary>
        /// 208 covers updating the password from the vconf file; the trailing comma after it is
        /// allowed, so a new member can be appended below it.
        /// </summary>
        [Description("Error Number 208: Error in UpdatePasswordFromVconfFile class UpdateHospitalityMenuList.")]
        ER_UPDATE_PASS_FROM_VCONF_FILE = 208,
    }
}
