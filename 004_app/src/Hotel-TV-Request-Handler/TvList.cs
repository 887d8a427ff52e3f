using System.Collections.Generic;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Tvs from B2B by serial number
    /// </summary>
    class TvList : Dictionary<string, Tv>
    {
    }
}
