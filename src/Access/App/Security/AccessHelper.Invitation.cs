using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;

namespace App.Security
{
    /// <summary>
    /// The account step of AccessHelper (used by AccountLoader, whose invitation popup
    /// registers the invited account with it).
    /// </summary>
    public static partial class AccessHelper
    {
        /// <summary>
        /// Registers the answer to an invitation: the stored account signed in as the login answers
        /// the company's invitation, accepted or declined, through UserManager.AcceptInvitation; an
        /// account that already stands in the company (Existing) has nothing to answer. Gives the
        /// account, or null when no stored user signed in as the login. The authentication methods
        /// of the invitation are not needed for the answer.
        /// </summary>
        public static async Task<Account> AuthenticateAccountAsync(string login, long companyId, AccountKind kind, string authenticationMethods)
        {
            var user = ManagerRegistry.Users.Get(she => she.Account != null && string.Equals(she.Account.UserName, login, StringComparison.OrdinalIgnoreCase));
            var account = user?.Account;
            var company = ManagerRegistry.Companies.Get(companyId);
            if (account == null || company == null || kind == AccountKind.Existing)
            {
                return account;
            }
            await ManagerRegistry.Users.AcceptInvitation(account, company, kind == AccountKind.Declined ? Company.REJECTED_STATUS : Company.ACCEPTED_STATUS);
            return account;
        }
    }
}
