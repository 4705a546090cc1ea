using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using Platform;

namespace App.Security
{
    /// <summary>
    /// The services the lock-screen helpers (AccountLoader, AccessHelper) look up: the managers
    /// ManagerRegistry holds.
    /// </summary>
    public static class SsoServiceLocator
    {
        /// <summary>
        /// The sign-in service: the single sign-on lookup and the OAuth redirect address.
        /// </summary>
        public static AuthenticateManager GetService()
        {
            return ManagerRegistry.Authentication;
        }

        public static UserManager GetUserManager()
        {
            return ManagerRegistry.Users;
        }

        /// <summary>
        /// The credentials' sync, which a remote notification triggers.
        /// </summary>
        public static BuildingAccessManager GetSyncService()
        {
            return ManagerRegistry.BuildingAccesses;
        }

        /// <summary>
        /// True when the app is set offline or the internet cannot be reached.
        /// </summary>
        public static Task<bool> CheckRunOffline(CancellationToken cancellationToken)
        {
            return ManagerRegistry.CheckRunOffline(cancellationToken);
        }
    }
}
