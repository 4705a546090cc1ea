/*
 * Provides login helpers for the credential page: checking the server address and typed user name
 * before a login, turning phone-call status codes into display text, and obtaining single sign-on
 * results. getGenericOAuthToken opens a SAML login page, waits on its Result, and returns a token
 * only when the returned user name starts with the one typed. getSamlAccount picks one of three
 * paths from the filtered organizations: a company picker when more than one has an ID other than
 * -1, an account without an SSO response when a pin is given, or a generated SSO response
 * otherwise. It delivers its account through a TaskCompletionSource, so in the picker path the
 * returned task stays pending until the page raises OnCompanySelected.
 */
using System;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using Cyteno.Core.Extensions;
using com.cyrodor.Access.BL.Managers;
using System.Linq;
using Draritia.Core.UI.Controls;
using com.cyrodor.Access.UI.Controls;
using static Xamarin.Forms.Grid;
using com.cyrodor.Access.Helper.Models;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Immutable;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class CredentialPage : ContentPageAsync<User>
    {
        /// <summary>
        /// Exposes the LoginButton field as a plain View, so callers need not know which control
        /// type it holds.
        /// </summary>
        protected View GetLoginButton()
        {
            return LoginButton;
        }
        protected void UpdateLoginButtonText(string text)
        {
            // Text is set only on the two known button types; a null button or any other View is
            // left unchanged without an error.
            if (LoginButton != null)
            {
                if (LoginButton is Draritia.Core.UI.Controls.Button)
                {
                    (LoginButton as Draritia.Core.UI.Controls.Button).Text = text;
                }
                else if (LoginButton is com.cyrodor.Access.CyroDor.UI.Controls.ButtonState)
                {
                    (LoginButton as com.cyrodor.Access.CyroDor.UI.Controls.ButtonState).Text = text;
                }
            }
        }
        /// <summary>
        /// Checks the address only when no active user is set; with an active user it returns true
        /// at once. The address is trimmed and lowercased first, so "  ABC " is checked as "abc",
        /// and a blank address shows an error toast and returns false.
        /// </summary>
        protected virtual async Task<bool> ValidSeverUrl(string loadingText = null)
        {
            var valid = true;
            if (iActiveUser == null)
            {
                var serverURL = GetServerUrl().Trim().ToLower();

                if (string.IsNullOrEmpty(serverURL))
                {
                    await Toast.Error(ToastEvent.ARG_BAD_SERVER_URL, TranslationData.ERROR, TranslationData.LOGIN_SERVER_URL_EMPTY, true);
                    return false;
                }

                // ValidateURL runs on a worker thread while the loading text is shown; the
                // callback handed to the runner cancels this token, which lets the runner stop the
                // request.
                var cts = new CancellationTokenSource();
                valid = await LoadingRunner.RunWithLoadingText(Task.Run(() => getOrgGenericOAuthMgr().ValidateURL(serverURL, cts.Token)), loadingText, () => cts.Cancel());
            }
            return valid;
        }
        /// <summary>
        /// Maps a call status to translated text without regard to case, so "Ringing" is lowercased
        /// to "ringing" and yields LOGIN_MAKE_CALL_RINGING. A null result or empty status gives an
        /// empty string, and an unknown status is returned as received, in its original case.
        /// </summary>
        public string getCallStatusString(RequestCallResult requestCallResult)
        {
            string result=null;
            if (requestCallResult == null || requestCallResult.status.IsNullOrEmpty())
            {
                result = string.Empty;
            }
            else
            {
                string status_lower = requestCallResult.status.ToLower();

                if (status_lower.Equals("completed"))
                {
                    result = TranslationData.DONE_TEXT;
                }
                else if(status_lower.Equals("in_progress"))
                {
                    result = TranslationData.LOGIN_MAKE_CALL_ANSWERING;
                }
                else if (status_lower.Equals("queued"))
                {
                    result = TranslationData.LOGIN_MAKE_CALL_CALLING;
                }
                else if (status_lower.Equals("ringing"))
                {

                    result = TranslationData.LOGIN_MAKE_CALL_RINGING;
                }
                else if (status_lower.Equals("busy"))
                {
                    result = TranslationData.LOGIN_MAKE_CALL_BUSY;
                }
                else if (status_lower.Equals("failed"))
                {
                    result = TranslationData.LOGIN_MAKE_CALL_FAILED;
                }
                else if (status_lower.Equals("no_answer"))
                {
                    result = TranslationData.LOGIN_MAKE_CALL_NO_ANSWER;
                }
                else if (status_lower.Equals("declined_answer"))
                {
                    result = TranslationData.LOGIN_MAKE_CALL_DECLINED_ANSWER;
                }
                else
                {
                    result = requestCallResult.status;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns false without a message when either entry control is missing and shows an error
        /// toast when the name is empty. Otherwise CheckPass decides, given the typed name and
        /// password; the password itself is not checked here.
        /// </summary>
        protected virtual async Task<bool> validEmailOrPhone()
        {
            if (iEmailPhoneEntry == null || PasswordEntry == null)
            {
                return false;
            }
            else if (iEmailPhoneEntry.Text.IsNullOrEmpty())
            {
                await Toast.Error(ToastEvent.ARG_BAD_USERNAME, TranslationData.ERROR, TranslationData.LOGIN_USERNAME_EMPTY, true);

                return false;
            }

            var pass = PasswordEntry.Text;
            return await CheckPass(iEmailPhoneEntry.Text, pass);
        }

        /// <summary>
        /// Runs once before the type is first used: it sets the supported country codes and creates
        /// the three countdown string properties, each one-way with a null default.
        /// </summary>
        static CredentialPage()
        {
            SupportCountries = new string[] { "US", "FR", "DE", "ZH", "PT", "VN", "KO", "JP" };
            ResentCountDownNumberProperty = BindableProperty.Create("ResentCountDownNumber", typeof(string), typeof(CredentialPage), null, BindingMode.OneWay);
            ResentCountDownEmailProperty = BindableProperty.Create("ResentCountDownEmail", typeof(string), typeof(CredentialPage), null, BindingMode.OneWay);
            MakeCallCountDownNumberProperty = BindableProperty.Create("MakeCallCountDownNumber", typeof(string), typeof(CredentialPage), null, BindingMode.OneWay);
        }
        public async Task<string> getGenericOAuthToken(string userName)
        {
            string result = null;
            // result is captured by the lambda and stays null unless every check below passes.
            await SafeExecuteAction(async () =>
            {
                var userNameT = userName;
                var redirectUrl = await getOrgGenericOAuthMgr().getOAuthSSOReDirectURL(userName);
                var loginGeneric = new WalletLoginSamlPage(userNameT, redirectUrl);
                await Navigation.Open(Navigation, loginGeneric);
                // Waits until the SAML page reports a user; with a null user the page is not
                // popped here and null is returned.
                var userT = await loginGeneric.Result;
                if (userT != null)
                {
                    await Navigation.PopModalAsync();

                    if (!userT.UserName.IsNullOrEmpty() && !userT.Token.IsNullOrEmpty())
                    {
                        // The returned name must begin with the typed one, ignoring case: typed
                        // "abc" accepts "ABC@x", while "abd" against "ABC@x" shows a mismatch
                        // toast and leaves the token unset.
                        if (!userT.UserName.StartsWith(userName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            await Toast.Error(ToastEvent.ARG_ERROR_USERNAME_NOT_MATCH, TranslationData.ERROR, TranslationData.ERROR_USERNAME_NOT_MATCH, true);
                        }
                        else
                        {
                            result = userT.Token;
                        }
                    }
                }
            });

            return result;
        }
        public Task<Account> getSamlAccount(string userName, string pin = null)
        {
            var tcs = new TaskCompletionSource<Account>();
            // The account ID sent to the server is the user name encoded as Base64.
            var accountId = userName.Base64Encode();
            var accountType = string.Empty;
            // Keeps organizations whose status is none of Available, Revoked or Expired, then
            // keeps only those whose ID is among the active target companies, using a hash set for
            // the lookups.
            var organizations = organizationAccountProvider.getAllOrganization().Where(e => e.Status != com.cyrodor.Access.Server.Models.OrgStatus.Available && e.Status != com.cyrodor.Access.Server.Models.OrgStatus.Revoked && e.Status != com.cyrodor.Access.Server.Models.OrgStatus.Expired).ToList();
            var targetCompanies = callCenter.getActiveTargetCompanies(true).ToHashSet();
            var filteredOrgs = organizations.Where(arg => targetCompanies.Contains(arg.ID))
                                       .ToList();
            var relatedOrgs = filteredOrgs;
            // IDs of -1 are left out of the count, so IDs {-1, 5, 7} count as 2 and open the
            // picker, while {-1, 5} count as 1 and fall through to the other paths.
            var numberOfCompanyOrg = relatedOrgs.Where(x => (x.ID == -1) == false).Count();

            //check if more than 1 company for account
            if(numberOfCompanyOrg > 1)
            {
                var company = new SingleUserLogin.UI.ViewModels.CompanyViewModel(relatedOrgs);

                // The request carries the realm, app key, encoded account ID, pin and every
                // related organization ID, -1 entries included.
                var permissions = new RequestPermissions();
                permissions.realm = callCenter.getRealm();
                permissions.app_key = global::Common.Globals.Current.LocalData.RequestAppId;
                permissions.user = accountId;
                permissions.pin = pin;
                permissions.organization = relatedOrgs.Select(x => x.ID).ToList();

                // Maps the pin kind to an account type for the picker page; any other value, null
                // included, becomes PIN_ONLY.
                switch (pin)
                {
                    case "user-birth-date":
                        accountType = AccountType.BIRTH_DATE;
                        break;
                    case "user-ssn":
                        accountType = "SSN";
                        break;
                    case "user-driver-license-number":
                        accountType = AccountType.DRIVER_LICENSE;
                        break;
                    default:
                        accountType = AccountType.PIN_ONLY;
                        break;
                }

                var companyPage = new CompanyPage(this, company, permissions, null, accountType);
                // Hides the loading indicator before the picker page is shown.
                showLoading(false);

                // Navigation is posted to the main thread and not awaited, so the selection
                // handler below is attached right after the post. The page opens on navigationPage
                // when it is set, otherwise on this page's Navigation.
                Dispatcher.BeginInvokeOnMainThread(async () =>
                {
                    if (navigationPage != null)
                    {
                        await Navigation.Open(navigationPage, companyPage);
                    }
                    else
                    {
                        await Navigation.Open(Navigation, companyPage);
                    }
                });

                // Completes the returned task with the chosen organization's response; a
                // TaskCompletionSource accepts only one result, so only the first selection
                // delivers an account.
                companyPage.OnCompanySelected += async (sender, e) =>
                {
                    string response = null;

                    // The selected pin's type picks the credential call, and birth dates have "/"
                    // replaced by "-", so "01/02/2000" is sent as "01-02-2000". A type matching no
                    // case, or no selected pin, leaves response null, and that null is still
                    // wrapped in the SSOResponse.
                    switch (e.Item.SelectedPin?.Type)
                    {
                        case VerificationMethodsType.PIN:
                            response = await userAccountProvider.generatePinCredentialResponse(permissions.realm, e.Item.Id, accountId, e.Item.SelectedPin.Value);
                            break;
                        case AccountType.BIRTH_DATE:
                            response = await userAccountProvider.generateIdCredentialResponse(permissions.realm, e.Item.Id, accountId, e.Item.SelectedPin.Value.Replace("/", "-"), "birth_date");
                            break;
                        case "SSN":
                            response = await userAccountProvider.generateIdCredentialResponse(permissions.realm, e.Item.Id, accountId, e.Item.SelectedPin.Value, "ssn");
                            break;
                        case AccountType.DRIVER_LICENSE:
                            response = await userAccountProvider.generateIdCredentialResponse(permissions.realm, e.Item.Id, accountId, e.Item.SelectedPin.Value, "driver_license_number");
                            break;
                    }

                    SSOResponse result = new SSOResponse { response = response, orgId = e.Item.Id };
                    
                    tcs.SetResult(new Account(userName, result));
                };
            }
            else if(pin != null)
            {
                //get account without sso
                if (pin == AccountType.BIRTH_DATE)
                {
                    // With a pin but at most one company, no SSO response is made and the account
                    // carries only its kind; a pin matching none of the three kinds yields
                    // PIN_ONLY.
                    tcs.SetResult(new Account(userName, null, AccountType.BIRTH_DATE));
                    accountType = AccountType.BIRTH_DATE;
                }
                else if (pin == "SSN")
                {
                    tcs.SetResult(new Account(userName, null, AccountType.SSN));
                    accountType = AccountType.SSN;
                }
                else if (pin == AccountType.DRIVER_LICENSE)
                {
                    tcs.SetResult(new Account(userName, null, AccountType.DRIVER_LICENSE));
                    accountType = AccountType.DRIVER_LICENSE;
                }
                else
                {
                    tcs.SetResult(new Account(userName, null, AccountType.PIN_ONLY));
                    accountType = AccountType.PIN_ONLY;
                }
            }
            else
            {
                //get account with sso
                var orgId = relatedOrgs.FirstOrDefault(e => e.ID != -1)?.ID ?? -1;
                // orgId comes from the first organization whose ID is not -1, defaulting to -1.
                // Only a positive ID produces a response; with no related organization the ID
                // stays -1 and the returned task faults rather than this method throwing.
                if (orgId > 0)
                {
                    accountType = AccountType.ACS_ENROLLMENT;
                    var response = userAccountProvider.generateSSOResponse(callCenter.getRealm(), orgId, accountId);
                    SSOResponse result = new SSOResponse { response = response, orgId = orgId };
                    
                    tcs.SetResult(new Account(userName, result));
                }
                else
                {
                    tcs.SetException(new Exception("orgId is somehow zero here, that is not expected"));
                }
            }

            // In the pin and direct SSO paths the task is already complete here; in the picker
            // path it stays pending until a company is selected.
            return tcs.Task;
        }

    }
}
