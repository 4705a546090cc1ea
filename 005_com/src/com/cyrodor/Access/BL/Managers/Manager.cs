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

        public static bool Offline { get; set; }

        #endregion
        #region Comment: Definition of Constructor

        protected Manager()
        {
        }
        #endregion

        #region Comment: Public Methods
        [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public User GetActiveUser(bool throwIfNull = false)
        {
            // The lookup always passes true to AppState, whatever throwIfNull is; throwIfNull only
            // decides whether a missing user becomes an exception here or a null for the caller.
            User user = AppState.Get().GetActiveUser(true);
            if (user == null && throwIfNull) throw new System.InvalidOperationException(NOT_FOUND_ACTIVE_USER);
            return user;
        }

        #endregion
    }
}
#endregion
