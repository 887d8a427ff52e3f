/*
 * Each value is four for DVB, plus two for cable, plus one for digital, so DVB cable digital is 7.
 */
namespace HotelBackendTool.Entity.Channel
{
    public enum EFilterInfo
    {
        ATSC_AIR_ANALOG = 0,
        ATSC_AIR_DIGITAL = 1,
        ATSC_CABLE_ANALOG = 2,
        ATSC_CABLE_DIGITAL = 3,
        DVB_AIR_ANALOG = 4,
        DVB_AIR_DIGITAL = 5,
        DVB_CABLE_ANALOG = 6,
        DVB_CABLE_DIGITAL = 7
    };
}
