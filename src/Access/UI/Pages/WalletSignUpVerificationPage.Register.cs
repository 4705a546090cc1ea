using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    // Members of WalletSignUpVerificationPage that its sign-up flow (ProcessRegister) calls.
    public partial class WalletSignUpVerificationPage
    {
        // The sign-up's requests; it keeps the account the validated code activated.
        protected ClientServer ClientServer { get; } = new ClientServer();

        // The e-mail the sign-up is for.
        protected string AccountName => AccountEntry?.Text;

        /// <summary>
        /// The form's state (the selected country); a page not bound to one gets a new one.
        /// </summary>
        protected object betterBindingContext
        {
            get
            {
                if (!(BindingContext is WalletSignUpVerificationPageViewModel))
                {
                    BindingContext = new WalletSignUpVerificationPageViewModel();
                }
                return BindingContext;
            }
        }

        /// <summary>
        /// The sign-in page's e-mail is the one to sign up (WalletSignUpPage sets accountName).
        /// </summary>
        protected override async Task doAppearing()
        {
            await base.doAppearing();
            if (string.IsNullOrEmpty(AccountEntry.Text))
            {
                AccountEntry.Text = accountName;
            }
        }

        /// <summary>
        /// Puts the form's values into the request.
        /// </summary>
        private void FillInput(Dictionary<string, string> requestData, Dictionary<string, string> input)
        {
            foreach (var item in input)
            {
                requestData[item.Key] = item.Value;
            }
        }

        private void OpenPrivacyPage()
        {
            Device.OpenUri(new Uri(com.cyrodor.Access.Extentions.Constants.UrlPrivacyPolicyWebPage));
        }

        /// <summary>
        /// The code was validated (customToken): the account it activated signs in and is the
        /// page's result.
        /// </summary>
        private async Task LoginDone(bool customToken, CancellationToken cancellationToken)
        {
            var account = ClientServer.ActivatedAccount;
            if (!customToken || account == null)
            {
                return;
            }
            var user = await Logins(account, cancellationToken);
            if (user != null)
            {
                SetResult(user);
            }
        }
    }
}
