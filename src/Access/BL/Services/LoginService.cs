using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.BL.Services
{
    /// <summary>
    /// The sign-in state the error handlers (A.ErrorHandler) look at: how the signed-in user's
    /// account signs in, the login the sign-in page remembers, and the signed-in user's id.
    /// </summary>
    public class LoginService
    {
        /// <summary>
        /// The login type of the active user's account (its credential's kind); NotLogin when no
        /// user is signed in.
        /// </summary>
        public LoginType CurrentLoginType()
        {
            Account account = ManagerRegistry.Users.GetActiveUser(false)?.Account;
            return account != null ? account.LoginType : LoginType.NotLogin;
        }

        /// <summary>
        /// Forgets the e-mail or phone the sign-in page remembers (its "remember" option).
        /// </summary>
        public void ClearSave()
        {
            Configuration.Get().SavedLogin = string.Empty;
        }

        /// <summary>
        /// The id of the active user; 0 when no user is signed in.
        /// </summary>
        public long UserId()
        {
            return ManagerRegistry.Users.GetActiveUser(false)?.ID ?? 0L;
        }
    }
}
