/*
 * Finishes verification inside a web view loaded with the given url, through one of two callbacks
 * from the page. The OAuth callback extracts a User session from its payload and signs in with an
 * OAuthCredential built from that session's user name and token. The local callback Base64-decodes
 * a JSON payload and builds an Account with a CertificateCredential. It then registers that
 * account with AccountManager and signs in. An empty payload or a session that cannot be extracted
 * sets an empty User as the result, and closing the page sets null.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls;
using A;
using Rg.Plugins.Popup.Services;
using System;
using System.IO;
using System.Threading.Tasks;
using com.cyrodor.Access.UI.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils.Resources;
using System.Windows.Input;
using Cyteno.Core.Extensions;
using FFImageLoading.Forms;
using com.cyrodor.Access.CyroDor.UI;
using Cyteno.Core.JSON;
using Plugin.Permissions;
using static com.cyrodor.Access.TranslatorUtils.Resources.TranslationData;
using com.cyrodor.Access.Server;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class WalletAutheVerificationSamlPage : AuthVerificationPage
    {
        public static readonly BindableProperty CloseCommandProperty = BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(WalletAutheVerificationSamlPage), null, BindingMode.TwoWay);

        public ICommand CloseCommand
        {
            get { return (ICommand)GetValue(CloseCommandProperty); }
            set { SetValue(CloseCommandProperty, value); }
        }

        public WalletAutheVerificationSamlPage(string userName, long companyID, Models.AppAction action, string url) : base(userName, companyID, action)
        {
            InitializeComponent();
            // Cancelling sets a null result before popping, which differs from the empty User set
            // on failed verification.
            CloseCommand = new Command(async (model) =>
            {
                SetResult(null);
                await Navigation.PopModalAsync();
            });
            Webview.BackgroundColor = Color.White;
            // Both callbacks are attached before Source is assigned, so they are in place when
            // loading starts.
            Webview.AddLocalCallback(VerificationCallback);
            Webview.AddOAuthCallback(VerificationOAuthCallback);
            Webview.Source = url;
        }

        private void VerificationOAuthCallback(string obj)
        {
            M.Push(async () =>
            {
                // When ExtractOAuthData returns null, verification ends with an empty User and no
                // login is attempted.
                User session = ExtractOAuthData(obj);
                if (session == null)
                {
                    SetResult(new User());
                    return;
                }
                OAuthCredential cre = new OAuthCredential(session.UserName, session.Token);
                await LoginToCompany(cre);
            });
        }

        private void VerificationCallback(string obj)
        {
            M.Push(async () =>
            {
                if (string.IsNullOrEmpty(obj))
                {
                    SetResult(new User());
                    return;
                }

                // The payload is Base64 text that decodes to a JSON object.
                JSONObject json = new JSONObject(obj.Base64Decode());
                await DoLogin(json);
            });
        }

        private async Task DoLogin(JSONObject json)
        {
            try
            {
                Account account = new Account(json);
                // The credential takes its user name from the account, its token from the
                // account's RegistrationToken and its ID from the payload's LOGIN_KEY field.
                Credential credential = new CertificateCredential(account.UserName);
                credential.AccountToken = account.RegistrationToken;
                credential.ID = json.GetLong("LOGIN_KEY");
                account.Credential = credential;
                // The account is marked as having accepted the privacy policy before it is
                // registered.
                account.AcceptedPrivacyPolicy = true;

                // The account context is added before LoginToCompany runs. Any exception from that
                // call, or from building the account above, is passed to doExceptionHandled.
                AccountManager.GetInstance().AddAccountContext(account);
                await LoginToCompany(credential, account);
            }
            catch (Exception e)
            {
                await doExceptionHandled(e);
            }
        }

        /// <summary>
        /// The server is always defaultUrl, and input is treated as an e-mail, never a phone
        /// number.
        /// </summary>
        protected override string GetServerUrl()
        {
            return defaultUrl;
        }

        protected override string getInputEmailPhone()
        {
            return EmailPhone;
        }

        protected override bool isInputtingPhone()
        {
            return false;
        }

        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            customNavigationPage.IsDetailsRootPage = false;
            base.InitializeNavigationBar(page, customNavigationPage);
        }

        /// <summary>
        /// Returns the configured IdForAccountPage when it is non-empty, otherwise the class name,
        /// "WalletAutheVerificationSamlPage".
        /// </summary>
        public string GetId()
        {
            string id = CyrodorServerConfig.Instance.CommonConstant.IdForAccountPage;
            if (!string.IsNullOrEmpty(id))
            {
                return id;
            }
            return GetType().Name;
        }
    }
}
