using System.Collections.Generic;

namespace Credentials
{
    /// <summary>
    /// The store under SecureStorage: values are kept by key for the life of the process, in one
    /// map for secured and one for plain entries.
    /// </summary>
    public static class PersistentStore
    {
        private static readonly IDictionary<string, object> secured = new Dictionary<string, object>();
        private static readonly IDictionary<string, object> plain = new Dictionary<string, object>();
        private static readonly object locker = new object();

        private static IDictionary<string, object> Items(bool isSecured) => isSecured ? secured : plain;

        public static object Get(string key, bool isSecured)
        {
            lock (locker)
            {
                return key != null && Items(isSecured).TryGetValue(key, out var value) ? value : null;
            }
        }

        public static void Set(string key, object value, bool isSecured)
        {
            lock (locker)
            {
                Items(isSecured)[key] = value;
            }
        }

        public static void Delete(string key, bool isSecured)
        {
            lock (locker)
            {
                Items(isSecured).Remove(key);
            }
        }

        public static void DeleteItems(IList<string> keys)
        {
            lock (locker)
            {
                foreach (var key in keys)
                {
                    secured.Remove(key);
                    plain.Remove(key);
                }
            }
        }
    }
}
