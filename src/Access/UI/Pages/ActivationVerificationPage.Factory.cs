using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages
{
    // The factory CreateActivateDevicePage and CreateActivateAccountPage hand on to.
    public partial class ActivationVerificationPage
    {
        /// <summary>
        /// A page for the account's activation code: isCreateNew activates the account, else the
        /// device; showResendOtp shows the "did not receive a code" option.
        /// </summary>
        private static ActivationVerificationPage createActivationVerificationPage(Account acc, bool fromLink, bool isCreateNew, bool showResendOtp)
        {
            var page = new ActivationVerificationPage();
            page.IsShowResend = showResendOtp;
            page.InitPage(acc, fromLink, isCreateNew);
            return page;
        }

        /// <summary>
        /// The view's terms-of-use link: opens the privacy policy page, as the sign-up page does.
        /// </summary>
        private void PrivacyPolicy_Clicked(object sender, System.EventArgs e)
        {
            Xamarin.Forms.Device.OpenUri(new System.Uri(com.cyrodor.Access.Extentions.Constants.UrlPrivacyPolicyWebPage));
        }
    }
}
