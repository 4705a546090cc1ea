using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Server;
using com.cyrodor.Access.TranslatorUtils.Resources;
using RES = com.cyrodor.Access.Const.RES;

namespace com.cyrodor.Access.UI.Pages {
    // Members of AuthVerificationPage that its subclasses (WalletAuthVerificationPage,
    // WalletAuthVerificationOTPPage, WalletAutheVerificationGooglePage/SamlPage) call.
    public partial class AuthVerificationPage {
        // The company the verification is for, and what the app does once it is verified.
        protected long iCompanyID;
        protected AppAction iAction;

        public AuthVerificationPage(string userName, long companyID, AppAction action) : base(userName) {
            // Initialize, which keeps the user name as EmailPhone on the other sign-in pages, does
            // nothing here, so the user name the page verifies is kept here.
            EmailPhone = userName;
            iCompanyID = companyID;
            iAction = action;
        }

        // The company the verification is for.
        protected long CompanyID => iCompanyID;

        // The loading popup while the verification request runs.
        protected void ShowLoading() {
            _ = Loading.Show();
        }

        protected void HideLoading() {
            _ = Loading.Hide();
        }

        // The loading popup around LoginToCompany.
        protected Task StartLoader() {
            return Loading.Show();
        }

        protected Task StopLoader() {
            return Loading.Hide();
        }

        // Whether a sign-in may use a user of the account stored on this device (LoginWithCache);
        // nothing in this build switches it on.
        protected bool AllowCache { get; set; }

        // Whether a sign-in keeps the credential in the keychain: from the second sign-in of
        // LoginToCompany on.
        protected bool IsNeedToEnabledKeychain { get; set; }

        // The registration token the verification of joining an organisation carries; asked for
        // once per page.
        protected string JwtToken { get; set; }

        /// <summary>
        /// The stored value: the identity of the last sign-in (CredentialPage.setResult keeps it)
        /// or the wallet's PIN code.
        /// </summary>
        protected string getString(PreferenceName name) {
            switch (name) {
                case PreferenceName.Email:
                    return Xamarin.Essentials.Preferences.Get(RES.LAST_LOGGED_IN_USER, null);
                case PreferenceName.PinCode:
                    return Models.Passcode.Get().Secret;
            }
            return null;
        }

        protected bool isHasPinCode() {
            return !string.IsNullOrEmpty(getString(PreferenceName.PinCode));
        }

        protected void PutValue(string key, string value) {
            Xamarin.Essentials.Preferences.Set(key, value);
        }

        /// <summary>
        /// Drops the pages under this one, so that back does not lead to them.
        /// </summary>
        protected void ResetBackPageCommand() {
            foreach (var page in Navigation.NavigationStack.Where(item => item != null && item != this).ToList()) {
                Navigation.RemovePage(page);
            }
        }

        protected void gotoInitialPage() {
            App.GoInitialPage();
        }

        /// <summary>
        /// Asks whether to join the organisation the account was invited to (as the company page
        /// offers it); with no organisation to join the refusal is shown and nothing is joined.
        /// </summary>
        protected async Task<bool> DisplayJoinOrganizationAlert(Company company, PACSException error) {
            if (company == null) {
                App.ShowMessage(error.Message);
                return false;
            }
            var acceptString = string.Format(TranslationData.LOGIN_COMPANY_ACCEPT_INVITATION, company.Name);
            return await Loading.ConfirmAsync(error.Message, company.Name, acceptString, TranslationData.CANCEL);
        }
    }
}
