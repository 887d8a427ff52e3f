using System;
using System.Collections.Generic;

namespace Hotel_TV_Request_Handler
{
    class TvStorage : Storage<string, Tv, TvList>
    {
        internal override void Add(TvList tvs)
        {
            lock (_mutex)
            {
                foreach (KeyValuePair<string, Tv> tv in tvs)
                {
                    if (!_dict.ContainsKey(tv.Key)) {
                        _dict.Add(tv.Key, tv.Value);
                    }
                }
            }
        }

        internal override void Update(TvList tvs)
        {
            lock (_mutex)
            {
                foreach (KeyValuePair<string, Tv> tv in tvs)
                {
                    _dict[tv.Key] = tv.Value; // add new or replace old data
                }
            }
        }

        internal override void Remove(TvList tvs)
        {
            lock (_mutex)
            {
                foreach (KeyValuePair<string, Tv> tv in tvs)
                {
                    _dict.Remove(tv.Key);
                }
            }
        }

        internal override bool CheckExist(string serialNumber)
        {
            lock (_mutex)
            {
                return _dict.ContainsKey(serialNumber);
            }
        }

        internal override Tv GetValue(string serialNumber)
        {
            lock (_mutex)
            {
                Tv tv;
                _dict.TryGetValue(serialNumber, out tv);
                return tv;
            }
        }

        internal override void Print()
        {
            lock (_mutex)
            {
                foreach (KeyValuePair<string, Tv> tv in _dict)
                {
                    Log.__LogString(this.GetType().Name, String.Format("Key = {0}, SmartHub = {1}, Status = {2}", tv.Key, tv.Value.SmartHub, tv.Value.Status));
                }
            }
        }
    }
}
