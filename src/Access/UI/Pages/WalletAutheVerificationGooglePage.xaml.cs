/*
 * Verifies a user with a Google credential for the given company and action. After the base
 * one-time setup it hides the loading indicator and binds a GoogleCredential handler to this page,
 * and each credential delivered goes to LoginGoogle. LoginGoogle accepts the credential only when
 * its API user name equals the entered e-mail plus the GPLUS marker, then signs in through
 * LoginToCompany. A missing or mismatched credential sets an empty User as the result, while
 * closing the page sets null.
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
    public partial class WalletAutheVerificationGooglePage : AuthVerificationPage
    {
        /// <summary>
        /// Two-way bindable, default null; the constructor always replaces it with a command that
        /// cancels the page.
        /// </summary>
        public static readonly BindableProperty CloseCommandProperty = BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(WalletAutheVerificationGooglePage), null, BindingMode.TwoWay);

        public ICommand CloseCommand
        {
            get { return (ICommand)GetValue(CloseCommandProperty); }
            set { SetValue(CloseCommandProperty, value); }
        }

        public WalletAutheVerificationGooglePage(string userName, long companyID, Models.AppAction action) : base(userName, companyID, action)
        {
            InitializeComponent();
            // Sets the result to null before popping the modal, which is a different outcome from
            // the empty User set when verification fails.
            CloseCommand = new Command(async (model) =>
            {
                SetResult(null);
                await Navigation.PopModalAsync();
            });
            // Prefills the account field from EmailPhone through the getInputEmailPhone override.
            Account_Entry.Text = getInputEmailPhone();
        }

        protected override async Task doOneTime()
        {
            await base.doOneTime();
            // The handler is wrapped by Events.BoundSync with this page, and each credential it
            // delivers is handed to LoginGoogle.
            M.Push(async () =>
            {
                await Loading.Hide();
                M.Sync(Events.BoundSync<GoogleCredential>((cre) =>
                {
                    return LoginGoogle(cre);
                }, this));
                M.Pop();
            });

        }

        private async Task LoginGoogle(GoogleCredential credential)
        {
            // A null credential or an empty API user name ends verification with an empty User and
            // shows no toast.
            if (credential == null || credential.ApiUserName.IsNullOrEmpty())
            {
                SetResult(new User());
                return;
            }

            // A Google user name is its e-mail followed by the GPLUS marker.
            if (!string.Equals(credential.ApiUserName, getInputEmailPhone() + MODEL_CONST.GPLUS, StringComparison.InvariantCultureIgnoreCase))
            {
                await UI.Utils.Toast.Error(118, TranslationData.ERROR, TranslationData.ERROR_USERNAME_NOT_MATCH);
                SetResult(new User());
                return;
            }
            try
            {
                // Failures from the company login go to doExceptionHandled instead of leaving this
                // task.
                await LoginToCompany(credential);
            }
            catch (Exception e)
            {
                await doExceptionHandled(e);
            }
        }

        /// <summary>
        /// The server is always defaultUrl, and the entered value is always treated as an e-mail,
        /// never a phone number.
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
        /// "WalletAutheVerificationGooglePage".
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
