using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The EcoBadge credentials as the virtual wallet page syncs them (used by
    /// VirtualWalletParamsPage): the credentials the server keeps for the badge, asked through the
    /// user manager (UserManager.FetchEcoBadgeCredential, UserApiClient).
    /// </summary>
    public class EcobadgeManager
    {
        static readonly EcobadgeManager instance = new EcobadgeManager();

        public static EcobadgeManager GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The credentials of the badge with the serial number. The page calls it only once the reader
        /// holds virtual wallet credentials; those and the firmware version (event_subject) are not
        /// part of the server's request.
        /// </summary>
        public Task<IList<CardCredential>> FetchEcobadgeData(string virtualWalletCredentials, string serialNumber,
            Version event_subject = null, CancellationToken cancellationToken = default)
        {
            return ManagerRegistry.Users.FetchEcoBadgeCredential(serialNumber, cancellationToken);
        }
    }
}
