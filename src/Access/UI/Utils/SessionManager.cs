using System;
using System.Threading;
using System.Threading.Tasks;
using Platform;

namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// The session jobs the error handlers (A.ErrorHandler) start: each hands on to the App's
    /// sign-out and session-out jobs and to the user manager.
    /// </summary>
    public class SessionManager
    {
        private static readonly SessionManager instance = new SessionManager();

        public static SessionManager Instance()
        {
            return instance;
        }

        /// <summary>
        /// The server no longer lets the user in: its session ends as App.performSessionOut ends
        /// it (the stored user is deleted, the user is told, the sign-in shows when no user is left).
        /// </summary>
        public Task DeactivateUser(long userId)
        {
            return App.Instance.performSessionOut(userId);
        }

        /// <summary>
        /// After users were removed: App.SignOut shows the sign-in again when no signed-in user is
        /// left and syncs the buildings of the others; then onDone runs.
        /// </summary>
        public Task RestoreSession(CancellationToken cancellationToken, Action onDone)
        {
            return App.Instance.SignOut(cancellationToken, onDone);
        }

        /// <summary>
        /// Tells the listeners of the active user that it changed.
        /// </summary>
        public void NotifyUserChanged()
        {
            ManagerRegistry.Users.NotifyActiveUserChanged();
        }

        /// <summary>
        /// Signs out the account of the user (App.SignOutAccount: every user of it is removed).
        /// </summary>
        public Task SignOut(long userId)
        {
            return App.Instance.SignOutAccount(ManagerRegistry.Users.GetAccountIdByUserId(userId));
        }
    }
}
