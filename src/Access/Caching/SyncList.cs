/*
 * Wraps a List so that adding, searching, iterating and removing happen under a lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Caching
{
    public class SyncList<T> : IEnumerable<T>
    {
        /// <summary>
        /// The lock is static, so all SyncList instances with the same T share it and block one
        /// another.
        /// </summary>
        private static readonly object syncLock = new object();
        private IList<T> collection;

        public int Count
        {
            get
            {
                // Count is read without taking the lock.
                return collection != null ? collection.Count : 0;
            }
        }

        public SyncList()
        {
            collection = new List<T>();
        }

        public void Add3(T item)
        {
            lock (syncLock)
            {
                collection.Add(item);
            }
        }

        public void AddRange(ICollection<T> items)
        {
            lock (syncLock)
            {
                ListExtensions.AddRange2(collection, items);
            }
        }

        /// <summary>
        /// Returns the first match in list order, or default(T) when none matches.
        /// </summary>
        public T Find(Func<T, bool> predicatee)
        {
            lock (syncLock)
            {
                for(int i = 0; i < collection.Count(); ++i)
                {
                    if (predicatee(collection[i]))
                    {
                        return collection[i];
                    }
                }
            }
            return default(T);
        }

        public IEnumerator<T> GetEnumerator()
        {
            lock (syncLock)
            {
                // The lock covers only obtaining the enumerator, not the iteration that follows;
                // ForEach keeps the lock for the whole pass.
                return collection.GetEnumerator();
            }

        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            lock (syncLock)
            {
                return collection.GetEnumerator();
            }
        }

        public void ForEach(Action<T> action)
        {
            lock (syncLock)
            {
                for (int i = 0; i < collection.Count(); ++i)
                {
                    action(collection[i]);
                }
            }
        }

        public void RemoveAll(Func<T, bool> predicate)
        {
            lock (syncLock)
            {
                // Walking backward means RemoveAt shifts only elements that have already been
                // checked, so none is skipped.
                for (int i = collection.Count() - 1; i >= 0; --i)
                {
                    if (predicate(collection[i]))
                    {
                        collection.RemoveAt(i);
                    }
                }
            }
        }
    }
}
