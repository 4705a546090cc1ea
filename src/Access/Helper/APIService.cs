using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using Platform;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The server calls of the company verification page (used by WalletAuthVerificationPage).
    /// Each hands on to the layer that does the job: the sign-in to AuthenticateManager (the 010
    /// AccountApi of the main PortalClient), the account's user to CyroDorManager's
    /// IdentityManager, the company to the CompanyService and the roles to the user stored by
    /// UserManager. The account of the last sign-in is kept for the calls after it, until
    /// RemoveCacheAll.
    /// </summary>
    public class APIService
    {
        private static readonly APIService iInstance = new APIService();

        // The account of the last sign-in through this service; the company request is made
        // with its token.
        private Account iAccount;

        public static APIService Instance
        {
            get { return iInstance; }
        }

        /// <summary>
        /// Signs the user name and password in; the stored user of the account, null when none is
        /// stored.
        /// </summary>
        public async Task<User> Login(string userName, string password)
        {
            Account account = await ManagerRegistry.Authentication.Authenticate(new BasicCredential(userName, password));
            iAccount = account;
            return account == null ? null : await CyroDorManager.Get().IdentityMan.Identify(account);
        }

        /// <summary>
        /// Signs the user name and password in to the company's server (the app is pointed at it
        /// first when it is another server); the roles the account's user holds. Null when the
        /// server cannot be configured or the sign-in gives no account.
        /// </summary>
        public async Task<LoginCompany> LoginCompany(string userName, string password, string serverUrl)
        {
            string url = serverUrl?.Trim().ToLower();
            if (!string.IsNullOrEmpty(url) && !string.Equals(url, Configuration.Get().ServerUrl?.Trim().ToLower()))
            {
                if (!await UtilsHelper.ConfigServerUrl(url))
                {
                    return null;
                }
            }

            Account account = await ManagerRegistry.Authentication.Authenticate(new BasicCredential(userName, password));
            iAccount = account;
            if (account == null)
            {
                return null;
            }
            User user = await CyroDorManager.Get().IdentityMan.Identify(account);
            return new LoginCompany(rolesOf(user) ?? new List<UserRole>());
        }

        /// <summary>
        /// The company of the ID as the server has it (one result, none when the server has no
        /// such company), asked with the token of the last sign-in's account.
        /// </summary>
        public async Task<PaginationResponse<Company>> GetCompanyByID(long companyID)
        {
            Company company = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().Get(iAccount?.ID ?? 0, companyID);
            var results = new List<Company>();
            if (company != null)
            {
                results.Add(company);
            }
            return new PaginationResponse<Company>(results);
        }

        /// <summary>
        /// The roles of the stored user of the ID; null when no such user is stored.
        /// </summary>
        public async Task<List<UserRole>> GetUserRoles(long userID)
        {
            User user = await ManagerRegistry.Users.GetAsync(userID);
            return rolesOf(user);
        }

        /// <summary>
        /// Forgets the account of the last sign-in, so the next request is made after a new one.
        /// </summary>
        public void RemoveCacheAll()
        {
            iAccount = null;
        }

        /// <summary>
        /// Each role whose flags the user's Role holds all of (General and Installer for an
        /// installer); null without a user.
        /// </summary>
        private static List<UserRole> rolesOf(User user)
        {
            if (user == null)
            {
                return null;
            }
            return Enum.GetValues(typeof(UserRole)).Cast<UserRole>()
                .Where(role => role != UserRole.None && (user.Role & role) == role)
                .Distinct()
                .ToList();
        }
    }
}
