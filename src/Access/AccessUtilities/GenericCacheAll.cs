using System.Collections.Generic;
using System.Linq;

namespace AccessUtilities
{
    /// <summary>
    /// A thread-safe cache of items by string key, which also hands out all items it holds.
    /// </summary>
    public class GenericCacheAll<T> where T : class
    {
        private readonly Dictionary<string, T> items = new Dictionary<string, T>();

        public int Count
        {
            get
            {
                lock (items)
                {
                    return items.Count;
                }
            }
        }

        /// <summary>
        /// A copy of the items held now; later changes to the cache do not show in it.
        /// </summary>
        public IList<T> GetAll()
        {
            lock (items)
            {
                return items.Values.ToList();
            }
        }

        /// <summary>
        /// Null when no item is held under the key.
        /// </summary>
        public T Get(string key)
        {
            lock (items)
            {
                T item;
                return key != null && items.TryGetValue(key, out item) ? item : null;
            }
        }

        public void Put(string key, T item)
        {
            lock (items)
            {
                items[key] = item;
            }
        }

        public bool Remove(string key)
        {
            lock (items)
            {
                return key != null && items.Remove(key);
            }
        }

        public void Clear()
        {
            lock (items)
            {
                items.Clear();
            }
        }
    }
}
