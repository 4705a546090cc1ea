using System.Threading.Tasks;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The wallet's entry to its managers, as the wallet page calls it: the full sync of the
    /// active user's data and the authentication records that still wait to reach the server.
    /// </summary>
    public class WalletManager
    {
        private static readonly WalletManager instance = new WalletManager();

        private readonly WalletAuthenticationManager authenticationManager = new WalletAuthenticationManager();

        public static WalletManager GetInstance()
        {
            return instance;
        }

        public WalletAuthenticationManager GetAuthenticationManager()
        {
            return authenticationManager;
        }

        /// <summary>
        /// The session's BLE scanner (its scanned peripherals and scan-updated handlers).
        /// </summary>
        public AccessUtilities.BleScanningService getScanner()
        {
            return AccessUtilities.SessionState.GetInstance().GetPelririoEngine();
        }

        /// <summary>
        /// The session's runner, which runs reader work and hands its errors to a listener.
        /// </summary>
        public AccessUtilities.IAppUi getCommunicator()
        {
            return AccessUtilities.SessionState.GetInstance().GetRunner();
        }

        public global::App.Logging.CredentialManager getCredentialManager()
        {
            return global::App.Logging.CredentialManager.GetInstance();
        }

        /// <summary>
        /// Syncs all data of the active user's account (UserManager.SyncAllData); nothing without
        /// an active user.
        /// </summary>
        public async Task SyncAll()
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            if (user == null) return;

            await ManagerRegistry.Users.SyncAllData(user.AccountID, user.ID);
        }

        /// <summary>
        /// SyncAll that stops when cancelToken is cancelled.
        /// </summary>
        public async Task SyncAll(System.Threading.CancellationToken cancelToken)
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            if (user == null) return;

            await ManagerRegistry.Users.SyncAllData(user.AccountID, user.ID, cancelToken);
        }
    }

    /// <summary>
    /// The door authentications of the active user that were stored as access reports while
    /// they could not be sent.
    /// </summary>
    public class WalletAuthenticationManager
    {
        /// <summary>
        /// Sends the stored access reports; true when at least one of the active user's reports
        /// reached the server (so the credentials' last use changed).
        /// </summary>
        public async Task<bool> ProcessPendingAuthentication()
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            if (user == null) return false;

            var pending = ManagerRegistry.AccessReports.ListAllIds(user.ID)?.Length ?? 0;
            if (pending == 0) return false;

            await ManagerRegistry.AccessReports.Resend();

            var left = ManagerRegistry.AccessReports.ListAllIds(user.ID)?.Length ?? 0;
            return left < pending;
        }
    }
}
