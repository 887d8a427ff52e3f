using System.Collections.Generic;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Thread safe storage of B2B data
    /// </summary>
    abstract class Storage<TKey, TValue, TList>
    {
        protected readonly object _mutex = new object();
        protected Dictionary<TKey, TValue> _dict = new Dictionary<TKey, TValue>();

        internal abstract void Add(TList list);

        internal abstract void Update(TList list);

        internal abstract void Remove(TList list);

        internal abstract bool CheckExist(TKey key);

        internal abstract TValue GetValue(TKey key);

        internal abstract void Print();

        /// <summary>
        /// copy of the storage data
        /// </summary>
        public Dictionary<TKey, TValue> GetList()
        {
            lock (_mutex)
            {
                return new Dictionary<TKey, TValue>(_dict);
            }
        }
    }
}
