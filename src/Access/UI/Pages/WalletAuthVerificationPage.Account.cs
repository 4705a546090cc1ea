using System;
using System.Linq;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.UI.Pages
{
    // The member of WalletAuthVerificationPage that its code names (doLoginCompany) and no piece
    // declares.
    public partial class WalletAuthVerificationPage
    {
        /// <summary>
        /// The account of the identity this page verifies as the authentication manager keeps it
        /// (its Attempt is the failed sign-ins the server reported; the sign-in page,
        /// CredentialPage.getAttemptCount, reads them so); a new account, with no attempts, when
        /// none is kept.
        /// </summary>
        private Account Account
        {
            get
            {
                return ManagerRegistry.Authentication.CacheGet()?.Values.FirstOrDefault(acc => acc != null && string.Equals(acc.UserName, EmailPhone, StringComparison.OrdinalIgnoreCase))
                    ?? new Account();
            }
        }
    }
}
