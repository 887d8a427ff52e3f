/*
 * Chooses whether channel locking is off, normal or time-based.
 */
namespace HotelBackendTool.Entity.Channel
{
    public enum ELockedMode
    {
        LOCKED_MODE_OFF,
        LOCKED_MODE_NORMAL,
        LOCKED_MODE_TIME
    };
}
