/*
 * Two enums of named constants: EEPGDataLen holds length values and EEPGROOMTYPE holds room kinds.
 */
namespace HotelBackendTool.Entity.EPG
{
    /// <summary>
    /// The values are explicit, so reordering the members changes nothing, and a member must be
    /// cast to int to be used as a size.
    /// </summary>
    public enum EEPGDataLen
    {
        EPG_RATING_LEN = 16,
        EPG_SYNOPSIS_LEN = 512,
        EPG_TITLE_LEN = 128,
        EPG_GENRE_LEN = 32,
    }

    public enum EEPGROOMTYPE
    {
        /// <summary>
        /// Because it is zero-valued, default(EEPGROOMTYPE) is DEFAULT.
        /// </summary>
        DEFAULT = 0,
        PUBLIC = 1,
        ROOMTYPE3 = 2,
    }
}
