/*
 * Declares two enums whose members take implicit values counting up from zero.
 */
namespace HotelBackendTool.Entity.Ticker
{
    public enum TickerOption
    {
        Announce,
        Weather
    }

    public enum TickerPageMode
    {
        New,
        Add,
        Modify,
        Delete,
        Cancel,
        Clear
    }
}
