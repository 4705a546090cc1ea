using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The verification page AccessHelper falls back to: an account whose server offers no single
    /// sign-on verifies with the wallet's verification page, as the App's twin creates it
    /// (CreateWalletAuthenticationPage).
    /// </summary>
    public partial class App
    {
        public virtual LoginPage CreateVerificationPage(string userName, long companyID, AppAction action)
        {
            return new WalletAuthVerificationPage(userName, companyID, action);
        }
    }
}
