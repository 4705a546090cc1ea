/*
 * Wraps a Dictionary so that every member takes the same private lock, letting several threads
 * read and write it.
 */
using System.Collections;
using System.Collections.Generic;

namespace Caching
{
    public class SyncDictionary<T0, T1> 
    {
        private readonly object syncLock;
        private readonly IDictionary<T0, T1> dictionary;

        public T1 this[T0 key]
        {
            get
            {
                lock (syncLock)
                {
                    // A missing key throws KeyNotFoundException; check ContainsKey first.
                    return dictionary[key];
                }
            }
            set
            {
                lock (syncLock)
                {
                    // Adds the key or overwrites an existing value, unlike Add.
                    dictionary[key] = value;
                }
            }
        }

        public SyncDictionary()
        {
            syncLock = new object();
            dictionary = new Dictionary<T0, T1>();
        }

        public void Add(T0 key, T1 value)
        {
            lock (syncLock)
            {
                // A duplicate key throws ArgumentException.
                dictionary.Add(key, value);
            }
        }

        public bool ContainsKey(T0 key)
        {
            lock (syncLock)
            {
                return dictionary.ContainsKey(key);
            }
        }

        public bool Remove(T0 key)
        {
            lock (syncLock)
            {
                // Returns false when the key was absent.
                return dictionary.Remove(key);
            }
        }

        public void Clear2()
        {
            lock (syncLock)
            {
                dictionary.Clear();
            }
        }
    }
}
