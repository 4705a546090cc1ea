using System.Collections.Generic;

namespace App.Auth
{
    /// <summary>
    /// A thread-safe in-memory key-value store.
    /// </summary>
    public class MemoryRepository<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> iItems = new Dictionary<TKey, TValue>();

        public bool containsKey(TKey key)
        {
            lock (iItems)
            {
                return iItems.ContainsKey(key);
            }
        }

        public TValue get(TKey key)
        {
            lock (iItems)
            {
                TValue value;
                return iItems.TryGetValue(key, out value) ? value : default(TValue);
            }
        }

        public void put(TKey key, TValue value)
        {
            lock (iItems)
            {
                iItems[key] = value;
            }
        }

        public void update(TKey key, TValue value)
        {
            put(key, value);
        }

        public bool remove(TKey key)
        {
            lock (iItems)
            {
                return iItems.Remove(key);
            }
        }

        public void clear()
        {
            lock (iItems)
            {
                iItems.Clear();
            }
        }
    }
}
