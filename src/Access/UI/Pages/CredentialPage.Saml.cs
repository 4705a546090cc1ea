using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Server.Models;
using Cyteno.Core.Extensions;
using Platform;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// What CredentialPage.getSamlAccount works with and no piece declares: the organisations a
    /// user name may sign in to, the signed-in users' companies, and the SAML requests of the
    /// authentication manager.
    /// </summary>
    public partial class CredentialPage
    {
        // The navigation the organisation choice opens on (the page's own when none is set).
        protected INavigation navigationPage;

        protected OrganizationAccountProvider organizationAccountProvider { get; } = new OrganizationAccountProvider();
        protected CallCenter callCenter { get; } = new CallCenter();
        protected UserAccountProvider userAccountProvider { get; } = new UserAccountProvider();

        /// <summary>
        /// Shows or hides the loading popup.
        /// </summary>
        protected void showLoading(bool show)
        {
            if (show)
            {
                _ = Loading.Show();
            }
            else
            {
                _ = Loading.Hide();
            }
        }
    }

    /// <summary>
    /// What a sign-in asks the organisation for: the realm (server), the app, the user (the
    /// Base64 user name), the kind of identity check and the organisations to choose from.
    /// </summary>
    public class RequestPermissions
    {
        public string realm { get; set; }
        public string app_key { get; set; }
        public string user { get; set; }
        public string pin { get; set; }
        public IList<long> organization { get; set; }
    }

    /// <summary>
    /// The identity checks an organisation asks for; a PIN is the pin-only account.
    /// </summary>
    public static class VerificationMethodsType
    {
        public const string PIN = AccountType.PIN_ONLY;
    }

    /// <summary>
    /// The organisations known to the app (the stored companies).
    /// </summary>
    public class OrganizationAccountProvider
    {
        public IList<Organization> getAllOrganization()
        {
            return ManagerRegistry.Companies.CacheGet().Values
                .Where(company => company != null)
                .Select(Organization.From)
                .ToList();
        }
    }

    /// <summary>
    /// The signed-in side of the sign-in: the companies of the users signed in, and the realm
    /// (the server the app is pointed at).
    /// </summary>
    public class CallCenter
    {
        /// <summary>
        /// The companies of the stored users; with onlyActive, of those whose sign-in has not
        /// expired.
        /// </summary>
        public IEnumerable<long> getActiveTargetCompanies(bool onlyActive)
        {
            var now = DateTime.Now;
            return ManagerRegistry.Users.CacheGet().Values
                .Where(user => user != null && (!onlyActive || !ManagerRegistry.Users.IsExpireLogin(user, now)))
                .Select(user => user.CompanyID)
                .Distinct()
                .ToList();
        }

        public string getRealm()
        {
            return Models.Configuration.Get().ServerUrl;
        }
    }

    /// <summary>
    /// The SAML requests of an organisation's sign-in (the authentication manager's SAML
    /// object and redirect URLs). The account id is the Base64 form of the user name.
    /// </summary>
    public class UserAccountProvider
    {
        /// <summary>
        /// The SAML activation URL of the organisation for the user's PIN.
        /// </summary>
        public Task<string> generatePinCredentialResponse(string realm, long organizationId, string accountId, string pin)
        {
            return ManagerRegistry.Authentication.BuildSamlURLForActivation(accountId.Base64Decode(), pin, organizationId);
        }

        /// <summary>
        /// The SAML activation URL of the organisation for the identity value; its kind (birth
        /// date, SSN, driver licence number) goes as the relay state.
        /// </summary>
        public Task<string> generateIdCredentialResponse(string realm, long organizationId, string accountId, string value, string kind)
        {
            return ManagerRegistry.Authentication.BuildSamlURLForActivation(accountId.Base64Decode(), value, organizationId, kind);
        }

        /// <summary>
        /// The SAML sign-in request of the user for the organisation (the object the server's
        /// SSO redirect is asked with).
        /// </summary>
        public string generateSSOResponse(string realm, long organizationId, string accountId)
        {
            var authentication = ManagerRegistry.Authentication;
            var request = authentication.GenerateDefaultSamlObject(accountId.Base64Decode());
            request.Put(authentication.SAML_IS_ACTIVATED_ACCOUNT_TAG, false);
            request.Put(authentication.SAML_IS_LOGIN_ACCOUNT_TAG, true);
            request.Put(authentication.SAML_COMPANY_KEY_TAG, organizationId);
            return request.ToString();
        }
    }
}
