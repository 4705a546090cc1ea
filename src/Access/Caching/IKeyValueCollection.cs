using System.Collections.Generic;

namespace Caching
{
    /// <summary>
    /// A key-value store whose callers put, read, look up and remove records.
    /// </summary>
    public interface IKeyValueCollection<T0, T1>
    {
        void Put(T0 key, T1 value);

        bool ContainsKey(T0 key);

        T1 Get(T0 key);

        bool Remove(T0 key);

        KeyValuePair<T0, T1> FirstOrDefault(System.Func<KeyValuePair<T0, T1>, bool> predicate);

        bool RemoveAllWhere(System.Func<KeyValuePair<T0, T1>, bool> predicate);
    }
}
