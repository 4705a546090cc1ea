using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages {
    // Members of AuthVerificationPage that its subclasses (WalletAuthVerificationPage,
    // WalletAuthVerificationOTPPage, WalletAutheVerificationGooglePage/SamlPage) call.
    public partial class AuthVerificationPage {
        // The company the verification is for, and what the app does once it is verified.
        protected long iCompanyID;
        protected AppAction iAction;

        public AuthVerificationPage(string userName, long companyID, AppAction action) : base(userName) {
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
    }
}
