using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The App's access to the accounts of the server client (AccountApi of the main
    /// PortalClient).
    /// </summary>
    public class AccountManager
    {
        private static AccountManager iInstance;

        /// <summary>
        /// The accounts registered with the client, by id.
        /// </summary>
        public IDictionary<long, Account> Accounts { get; } = new ConcurrentDictionary<long, Account>();

        public static AccountManager GetInstance()
        {
            return iInstance ?? (iInstance = new AccountManager());
        }

        private global::AccountClient.AccountApi getAccountApi()
        {
            return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore();
        }

        /// <summary>
        /// Registers the account and its credential with the client, so requests for the account
        /// are signed with its token.
        /// </summary>
        public void AddAccountContext(Account account)
        {
            Accounts[account.ID] = account;
            getAccountApi().AddAccountContext(new global::App.Auth.AccountContext(account.ID, account.Credential, null));
        }

        public Task<PrivacyPolicy> RetrievePrivacyPolicy(Account account)
        {
            return getAccountApi().RetrievePrivacyPolicy(account, account.Credential);
        }

        /// <summary>
        /// Tells the server that the account's user accepts the privacy policy; true when the
        /// server confirms it.
        /// </summary>
        public Task<bool> AcceptPrivacy(Account account)
        {
            return getAccountApi().AcceptPrivacy(account, account.Credential);
        }

        /// <summary>
        /// Accepts the privacy policy for the account's user; once the server confirms it, the
        /// account keeps the accepted version (as PrivacyPolicyPage does).
        /// </summary>
        public async Task<bool> AcceptPrivacyPolicyVersion(string version, Account account)
        {
            var accepted = await AcceptPrivacy(account);
            if (accepted)
            {
                account.AcceptedPrivacyPolicy = true;
                account.PrivacyVersion = version;
            }
            return accepted;
        }
    }
}
