/*
 * Picks one of two symbol rates by name; the members are 0 and 1, not the rates.
 */
namespace HotelBackendTool.Entity.Channel
{
    public enum ESymbolRate
    {
        /// <summary>標準SYMBOLレート(CITY-0640)</summary>
        SYMBOL_RATE_6546,
        /// <summary>標準SYMBOLレート</summary>
        SYMBOL_RATE_6875
    }
}
