/*
 * Lists the inner forward error correction code rates a DVB channel can use, with undefined at
 * zero and no-convolution last.
 */
namespace HotelBackendTool.Entity.Channel
{
    /// <summary>
    /// Only the first member has an explicit value, so each later rate takes the next integer in
    /// written order: 1/2 is 1, 9/10 is 12, no-conv is 13.
    /// </summary>
    public enum EDvbFECInner
    {
        /// <summary>Undefined</summary>
        DVB_FEC_INNER_UNDEFINED = 0,
        /// <summary>1/2</summary>
        DVB_FEC_INNER_1_2,
        /// <summary>2/3</summary>
        DVB_FEC_INNER_2_3,
        /// <summary>3/4</summary>
        DVB_FEC_INNER_3_4,
        /// <summary>5/6</summary>
        DVB_FEC_INNER_5_6,
        /// <summary>7/8</summary>
        DVB_FEC_INNER_7_8,
        /// <summary>1/4</summary>
        DVB_FEC_INNER_1_4,
        /// <summary>1/3</summary>
        DVB_FEC_INNER_1_3,
        /// <summary>2/5</summary>
        DVB_FEC_INNER_2_5,
        /// <summary>3/5</summary>
        DVB_FEC_INNER_3_5,
        /// <summary>4/5</summary>
        DVB_FEC_INNER_4_5,
        /// <summary>8/9</summary>
        DVB_FEC_INNER_8_9,
        /// <summary>9/10</summary>
        DVB_FEC_INNER_9_10,
        /// <summary>No conv.</summary>
        DVB_FEC_INNER_NO_CONV,
    }
}
