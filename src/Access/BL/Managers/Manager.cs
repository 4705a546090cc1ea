/*
 * Base class for the managers. It holds a process-wide offline flag, a small service lookup keyed
 * by type, and retrieval of the active user from the application state; managers read the flag
 * through CheckRunOffline and ask for services with Get<T>.
 */
#region Comment: Using
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
#endregion
#region Comment: Namespace
namespace com.cyrodor.Access.BL.Managers
{
    public abstract class Manager
    {
        #region Comment: Constants

        public const string NOT_FOUND_ACTIVE_USER = "Not found current active user";

        #endregion
        #region Comment: Definition of static

        /// <summary>
        /// Static, so setting it switches every manager at once.
        /// </summary>
        public static bool Offline { get; set; }

        /// <summary>
        /// The services the managers hand out by type; Get returns null for a type not listed.
        /// </summary>
        private static readonly System.Collections.Generic.IDictionary<System.Type, object> sServices = new System.Collections.Generic.Dictionary<System.Type, object>
        {
            { typeof(IExceptionManager), new ExceptionManager() }
        };

        /// <summary>
        /// Returns null both for an unregistered type and when the registered object is not a T.
        /// </summary>
        public static T Get<T>() where T : class
        {
            object service;
            return sServices.TryGetValue(typeof(T), out service) ? service as T : null;
        }

        #endregion
        #region Comment: Definition of Constructor

        protected Manager()
        {
        }
        #endregion

        #region Comment: Protected Methods

        protected bool CheckRunOffline()
        {
            return Offline;
        }

        #endregion

        #region Comment: Public Methods
        [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public User GetActiveUser(bool throwIfNull = false)
        {
            User user = AppState.Get().GetActiveUser(true);
            if (user == null && throwIfNull) throw new System.InvalidOperationException(NOT_FOUND_ACTIVE_USER);
            return user;
        }

        #endregion
    }
}
#endregion
