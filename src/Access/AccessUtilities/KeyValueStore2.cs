/*
 * Keeps a process-wide, in-memory string store. Init registers a LocalDatabase interceptor that
 * sends Write, Read and Remove requests to the matching static method. Any other severity gets an
 * empty string. All callers share the single static dictionary until clear empties it.
 */
using System.Collections.Generic;
using Messages;


namespace AccessUtilities
{
    public static class KeyValueStore2
    {
        private static IDictionary<string, string> dictionary = new Dictionary<string, string>();

        public static void Init()
        {
            LocalDatabase.SetInterceptor((type, key, value) =>
            {
                string output = string.Empty;
                if (type == ErrorSeverity.Write)
                    output = write(key, value);
                else if (type == ErrorSeverity.Read)
                    output = read(key);
                else if (type == ErrorSeverity.Remove)
                    output = remove(key);

                return output;
            });
        }

        /// <summary>
        /// Returns the new value only when an existing key is overwritten. Adding a new key returns
        /// an empty string. A null key makes the dictionary throw.
        /// </summary>
        public static string write(string key, string value)
        {
            string output = string.Empty;
            if (dictionary.ContainsKey(key))
            {
                dictionary[key] = value;
                output = value;
            }
            else
            {
                dictionary.Add(key, value);
            }

            return output;
        }

        private static string read(string key)
        {
            // An absent key leaves output at null, so a missing entry is returned as null rather
            // than as an empty string.
            dictionary.TryGetValue(key, out var output);
            return output;
        }

        private static string remove(string key)
        {
            // Returns the OperationDone message if the key was present and removed, otherwise the
            // OperationFailed message.
            string output = LogMessages.OperationFailed();
            if (dictionary.ContainsKey(key))
            {
                dictionary.Remove(key);
                output = LogMessages.OperationDone();
            }
            return output;
        }

        public static void clear()
        {
            dictionary.Clear();
        }
    }
}
