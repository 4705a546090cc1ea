using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Caching
{
    /// <summary>
    /// Key-value cache that keeps at most maxCount entries and evicts whichever entry enumerates
    /// first.
    /// </summary>
    public class BoundedCache<T0, T1> : IKeyValueCollection<T0, T1>
    {
        private readonly uint maxCount;

        private readonly ConcurrentDictionary<T0, T1> concurrentDictionary;

        public BoundedCache(uint maxCount)
        {
            this.maxCount = maxCount;
            concurrentDictionary = new ConcurrentDictionary<T0, T1>();
        }

        /// <summary>
        /// Set ot update a record into the list
        /// </summary>
        /// <param name="key">Identifier</param>
        /// <param name="value">Data</param>
        public void Put(T0 key, T1 value)
        {
            // An existing key is removed first, so the update counts as a fresh insert.
            if (concurrentDictionary.ContainsKey(key))
            {
                concurrentDictionary.TryRemove(key, out var removedValue);
            } else if (concurrentDictionary.Count >= maxCount)
            {
                // Dictionary enumeration order is unspecified, so the evicted entry is arbitrary,
                // not the oldest.
                KeyValuePair<T0, T1> first = concurrentDictionary.ElementAtOrDefault(0);

                // A null key is treated as the empty default pair and skipped.
                if (first.Key != null)
                {
                    concurrentDictionary.TryRemove(first.Key, out var firstValue);
                }

            }

            // With maxCount zero nothing is ever stored.
            if (concurrentDictionary.Count < maxCount)
            {
                concurrentDictionary.AddOrUpdate(key, value, (k, v) => value);
            }
        }

        /// <summary>
        /// Check if a record exist into the list
        /// </summary>
        /// <param name="key">Record identifier</param>
        /// <returns>true if the record exist, false otherwise</returns>
        public bool ContainsKey(T0 key)
        {
            lock (concurrentDictionary)
            {
                return concurrentDictionary.ContainsKey(key);
            }
        }

        /// <summary>
        /// Get the value of a record
        /// </summary>
        /// <param name="key">The record key</param>
        /// <returns>The record value or null if not found</returns>
        public T1 Get(T0 key)
        {
            lock (concurrentDictionary)
            {
                if (concurrentDictionary.TryGetValue(key, out T1 value))
                {
                    return value;
                }
            }

            return default(T1);
        }

        /// <summary>
        /// Get a record at a specific index
        /// </summary>
        /// <param name="index">The index of the record to get</param>
        /// <returns>The record or null</returns>
        public T1 Get(int index)
        {
            // The index refers to the current enumeration order, which can change after any write.
            if (index < concurrentDictionary.Count && index >= 0)
            {
                lock (concurrentDictionary)
                {
                    return concurrentDictionary.ElementAtOrDefault(index).Value;
                }
            }

            return default(T1);
        }

        /// <summary>
        /// Get the size of the list
        /// </summary>
        /// <returns>Size in int</returns>
        public int GetCount()
        {
            lock (concurrentDictionary)
            {
                return concurrentDictionary.Count;
            }
        }

        /// <summary>
        /// Find a record 
        /// </summary>
        /// <param name="predicate">Function to call to search for records</param>
        /// <returns>The result or null</returns>
        public KeyValuePair<T0, T1> FirstOrDefault(System.Func<KeyValuePair<T0, T1>, bool> predicate)
        {
            lock (concurrentDictionary)
            {
                return concurrentDictionary.FirstOrDefault(item => predicate(item));
            }
        }

        /// <summary>
        /// Remove a single element by key
        /// </summary>
        /// <param name="key">Element identifier</param>
        public bool Remove(T0 key)
        {
            lock (concurrentDictionary)
            {
                return concurrentDictionary.TryRemove(key, out var value);
            }
        }

        /// <summary>
        /// Remove element(s) into the list using
        /// a predicate
        /// </summary>
        /// <param name="predicate">Predicate to use for search</param>
        /// <returns>true or false</returns>
        public bool RemoveAllWhere(System.Func<KeyValuePair<T0, T1>, bool> predicate)
        {
            // Lazy query, so the predicate is evaluated again during the removal loop.
            var itemsToBeRemoved = concurrentDictionary.Where(predicate);

            if (itemsToBeRemoved != null && itemsToBeRemoved.Any())
            {
                foreach(var item in itemsToBeRemoved)
                {
                    Remove(item.Key); 
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Remove an element at a specific index
        /// </summary>
        /// <param name="index">Element index</param>
        /// <returns>True or false</returns>
        public bool RemoveAt(int index)
        {
            if (index < concurrentDictionary.Count && index >= 0)
            {
                KeyValuePair<T0, T1> item;
                lock (concurrentDictionary)
                {
                    item = concurrentDictionary.ElementAtOrDefault(index);
                }
                if (item.Key != null)
                {
                    return concurrentDictionary.TryRemove(item.Key, out var value);
                }
            }
            return false;
        }

        /// <summary>
        /// Empty the whole list
        /// </summary>
        public void Clear()
        {
            lock (concurrentDictionary)
            {
                concurrentDictionary.Clear();
            }
        }
    }
}
