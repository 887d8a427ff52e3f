using System.Collections.Generic;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Rooms from B2B by key
    /// </summary>
    class RoomList : Dictionary<string, Room>
    {
    }
}
