/*
 * Tells whether a model handles ATSC or DVB, with ATSC as 0.
 */
namespace HotelBackendTool.Entity.Channel
{
    public enum EModelType
    {
        ATSC,
        DVB
    };
}
