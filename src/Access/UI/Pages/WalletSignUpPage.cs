using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The sign-up form WalletLoginPage.CreateAccount opens as a modal: the registration of
    /// WalletSignUpVerificationPage for the e-mail typed on the sign-in page. Its Result is the
    /// registered user, or null when sign-up is cancelled. The Android renderer scrolls it above
    /// the keyboard through getAuthView and Scroll.
    /// </summary>
    public class WalletSignUpPage : WalletSignUpVerificationPage
    {
        // The user token the sign-up was started with (none for a new account).
        protected string userToken;

        public WalletSignUpPage(string token = default, string email = default) : base()
        {
            userToken = token;
            accountName = email;
        }

        public View getAuthView()
        {
            return Content;
        }

        public void Scroll(double y)
        {
            var scrollView = Content as ScrollView;
            if (scrollView == null) return;
            Device.BeginInvokeOnMainThread(async () =>
            {
                await scrollView.ScrollToAsync(0, y, false);
            });
        }
    }
}
