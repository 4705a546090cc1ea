/*
 * Stores arbitrary values as JSON in the local database under string keys, prefixed by default so
 * they stay apart from other keys. Get returns null for a missing or empty entry and otherwise the
 * deserialized object.
 */
using System;
using System.Collections.Generic;
using AccessControl;
using Messages;

namespace AccessUtilities
{
    /// <summary>
    /// https://en.wikipedia.org/wiki/Key%E2%80%93value_database
    /// </summary>
    [Obsolete]
    public static class KeyValueStore
    {
        const string KeyPrefix = "STORE_ANY";
        public static string BuildKeyStore(string key)
        {
            return $"{LogMessages.bL()}{key}";
        }

        public static void Delete(string key, bool usePrefix = true)
        {
            LocalDatabase.Delete(usePrefix ? BuildKeyStore(key) : key);
        }

        public static void Set(string key, object value, bool usePrefix = true)
        {
            LocalDatabase.Write(usePrefix ? BuildKeyStore(key) : key, JsonExtensions.ToJson<object>(value));
        }

        public static object Get(string key, bool usePrefix = true)
        {
            object retval = null;
            var json = LocalDatabase.Read(usePrefix ? BuildKeyStore(key) : key);
            if (!string.IsNullOrEmpty(json))
            {
                retval = JsonExtensions.deserializeJson<object>(json);
            }


            return retval;
        }

        /// <summary>
        /// Each key is deleted with the prefix applied, so entries written with usePrefix false are
        /// not reached here. A null list throws.
        /// </summary>
        public static void DeleteItems(IList<string> keyList)
        {
            for (int i = 0; i < keyList.Count; i++)
            {
                Delete(keyList[i]);
            }
        }
    }
}
