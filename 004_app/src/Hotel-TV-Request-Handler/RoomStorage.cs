using System;
using System.Collections.Generic;

namespace Hotel_TV_Request_Handler
{
    class RoomStorage : Storage<string, Room, RoomList>
    {
        internal override void Add(RoomList rooms)
        {
            lock (_mutex)
            {
                foreach (KeyValuePair<string, Room> room in rooms)
                {
                    if (!_dict.ContainsKey(room.Key)) {
                        _dict.Add(room.Key, room.Value);
                    }
                }
            }
        }

        internal override void Update(RoomList rooms)
        {
            lock (_mutex)
            {
                foreach (KeyValuePair<string, Room> room in rooms)
                {
                    _dict[room.Key] = room.Value; // add new or replace old data
                }
            }
        }

        internal override void Remove(RoomList rooms)
        {
            lock (_mutex)
            {
                foreach (KeyValuePair<string, Room> room in rooms)
                {
                    _dict.Remove(room.Key);
                }
            }
        }

        internal override bool CheckExist(string key)
        {
            lock (_mutex)
            {
                return _dict.ContainsKey(key);
            }
        }

        internal override Room GetValue(string key)
        {
            lock (_mutex)
            {
                Room room;
                _dict.TryGetValue(key, out room);
                return room;
            }
        }

        internal override void Print()
        {
            lock (_mutex)
            {
                foreach (KeyValuePair<string, Room> room in _dict)
                {
                    Log.__LogString(this.GetType().Name, String.Format("Key = {0}, RoomNumber = {1}", room.Key, room.Value.RoomNumber));
                }
            }
        }
    }
}
