/*
 * Selects the channel frequency plan, standard, HRC, IRC or AFN, numbered 0 to 3 in written order.
 */
namespace HotelBackendTool.Entity.Channel
{
    public enum EFrequency
    {
        /// <summary>標準</summary>
        FREQUENCY_TYPE_STD,
        /// <summary>HRC</summary>
        FREQUENCY_TYPE_HRC,
        /// <summary>IRC</summary>
        FREQUENCY_TYPE_IRC,
        /// <summary>AFN</summary>
        FREQUENCY_TYPE_AFN,
    }
}
