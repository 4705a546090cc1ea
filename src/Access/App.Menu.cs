using System;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The App members the side menu and its pages call: the refresh after the menu lost an
    /// entry, and the handlers that the About page registers for a signed-out account (the twin
    /// A/dc's n().A/a).
    /// </summary>
    public partial class App
    {
        private event Action iLogoutAccount;

        /// <summary>
        /// Syncs the active user's data again (the menu lost the sensor or role entry).
        /// </summary>
        public Task RefreshLocalDbAsync()
        {
            return WalletManager.GetInstance().SyncAll();
        }

        /// <summary>
        /// Sends the door authentications that still wait to reach the server.
        /// </summary>
        public Task ProcessEventsAsync()
        {
            return WalletManager.GetInstance().GetAuthenticationManager().ProcessPendingAuthentication();
        }

        public void AddLogoutAccountHandler(Action handler)
        {
            iLogoutAccount += handler;
        }

        public void RemoveLogoutAccountHandler(Action handler)
        {
            iLogoutAccount -= handler;
        }

        /// <summary>
        /// Tells the registered handlers that an account was signed out.
        /// </summary>
        private void notifyLogoutAccount()
        {
            iLogoutAccount?.Invoke();
        }
    }
}
