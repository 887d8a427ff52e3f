/*
 * Names a DVB-S signal's polarisation: horizontal, vertical or unknown.
 */
namespace HotelBackendTool.Entity.Channel
{
    public enum EDvbSPolarisation
    {
        /**Horizontal*/
        DVBS_POL_HL,
        /**Vertical*/
        DVBS_POL_VR,
        /**default*/
        DVBS_POL_UNKNOWN,
    }
}
