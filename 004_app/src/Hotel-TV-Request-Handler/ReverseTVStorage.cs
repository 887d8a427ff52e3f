/*
 * Keeps a set of TV serial numbers for reverse requests, stored as dictionary keys with the fixed
 * value 1. Every change runs under the base class mutex.
 */
using System.Collections.Generic;

namespace Hotel_TV_Request_Handler
{
    class ReverseTVStorage : Storage<string, int, List<string>>
    {
        internal override void Add(List<string> serialNumbers)
        {
            lock (_mutex)
            {
                serialNumbers.ForEach(delegate(string serialNumber) {
                    // Duplicates are skipped, whether already stored or repeated within the list.
                    if (!_dict.ContainsKey(serialNumber)) {
                        _dict.Add(serialNumber, 1);
                    }
                });
            }
        }

        internal override void Update(List<string> serialNumbers)
        {
            lock (_mutex)
            {
                // Clears, then refills; a serial number listed twice makes Dictionary.Add throw,
                // leaving only the entries added before it.
                _dict.Clear(); // clear old data

                serialNumbers.ForEach(delegate(string serialNumber) {
                    _dict.Add(serialNumber, 1);
                });
            }
        }

        internal override void Remove(List<string> serialNumbers)
        {
            lock (_mutex)
            {
                serialNumbers.ForEach(delegate(string serialNumber) {
                    if (_dict.ContainsKey(serialNumber)) {
                        _dict.Remove(serialNumber);
                    }
                });
            }
        }

        internal void RemoveSingle(string serialNumbers)
        {
            lock (_mutex)
            {
                // Dictionary.Remove returns false for an absent key, so no existence check is
                // needed.
                _dict.Remove(serialNumbers);
            }
        }

        internal override bool CheckExist(string serialNumber)
        {
            if (_dict.ContainsKey(serialNumber)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 for any serial number; the stored values are not read.
        /// </summary>
        internal override int GetValue(string serialNumber)
        {
            return 0;
        }

        internal override void Print()
        {
            // Holding the lock keeps the dictionary unchanged while the log call enumerates it.
            lock (_mutex)
            {
                Log.__LogDictionary(this.GetType().Name, this._dict);
            }
        }
    }
}
