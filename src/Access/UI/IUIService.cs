using Xamarin.Forms;
using com.cyrodor.Access.UI.Pages;

namespace com.cyrodor.Access.UI
{
    /// <summary>
    /// The app's UI service as the pages resolve it (UIService implements it).
    /// </summary>
    public interface IUIService
    {
        /// <summary>
        /// The control listing the accounts already signed in, shown on the sign-in page.
        /// </summary>
        View CreatePopupAccountListControl(CredentialPage page);

        /// <summary>
        /// Shows the account activation page modally; the user it signed in, or null.
        /// </summary>
        System.Threading.Tasks.Task<com.cyrodor.Access.Models.User> ShowActivationAccountPage(INavigation navigation, com.cyrodor.Access.Models.Account account, bool checkOTP, bool isSignUpWithoutOTP = false);
    }
}
