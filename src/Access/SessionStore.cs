using System.Collections.Concurrent;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Keeps the context of a sign-in in progress (e.g. a TwoFaModel) by user name, in memory.
    /// </summary>
    public static class SessionStore
    {
        private static readonly ConcurrentDictionary<string, object> iEntries = new ConcurrentDictionary<string, object>();
        private static string iUserName = string.Empty;

        /// <summary>
        /// The user name the last context was stored under: the sign-in in progress.
        /// </summary>
        public static string GetUserName()
        {
            return iUserName;
        }

        public static object Get(string userName)
        {
            object value;
            return iEntries.TryGetValue(userName ?? string.Empty, out value) ? value : null;
        }

        /// <summary>
        /// A null value removes the context.
        /// </summary>
        public static void Set(string userName, object value)
        {
            userName = userName ?? string.Empty;
            if (value == null)
            {
                object removed;
                iEntries.TryRemove(userName, out removed);
            }
            else
            {
                iEntries[userName] = value;
            }
            iUserName = userName;
        }
    }
}
