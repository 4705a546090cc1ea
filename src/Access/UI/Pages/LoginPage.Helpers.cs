using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The members of the login page that LoginPage.cs and its subclasses use and no piece
    /// declares.
    /// </summary>
    public abstract partial class LoginPage
    {
        // The heights of the page's buttons: the platforms' standard touch target (44 points on
        // iOS, 48 dp on Android).
        protected const double IOS_BUTTON_HEIGHT = 44;
        protected const double ANDROID_BUTTON_HEIGHT = 48;

        // The Next button under the e-mail or phone entry and the row that holds it.
        protected View NextButton;
        protected StackLayout slBotCenter;

        // The "remember" option of an e-mail sign-in and its state (Configuration.SavedLogin
        // keeps the e-mail while it is checked).
        protected Plugin.InputKit.Shared.Controls.RadioButton RememberAccount;
        protected bool IsSavingAccountChecked;

        // The seconds left of the e-mail countdown and what runs when it ends.
        private long countDown;
        private Func<Task> onResult;

        /// <summary>
        /// Logs a failure of the page, with the method it happened in.
        /// </summary>
        protected void LogException(Exception ex, string method = null)
        {
            Cyteno.Core.Services.Log.Exception(TAG, method ?? string.Empty, ex);
        }

        /// <summary>
        /// The user of the OAuth sign-in data the web page hands back (JSON with the user name
        /// and the token); null when it carries none.
        /// </summary>
        protected User ExtractOAuthData(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            try
            {
                var json = new JSONObject(data);
                var user = new User();
                user.UserName = json.GetString(Server.LoginV3.USERNAME_KEY);
                user.Token = json.GetString(Server.LoginV3.TOKEN_KEY);
                return string.IsNullOrEmpty(user.UserName) && string.IsNullOrEmpty(user.Token) ? null : user;
            }
            catch (Exception ex)
            {
                LogException(ex, nameof(ExtractOAuthData));
                return null;
            }
        }

        /// <summary>
        /// Marks the page busy until the returned scope is disposed.
        /// </summary>
        protected IDisposable CreateScope()
        {
            return new BusyScope(this);
        }

        private class BusyScope : IDisposable
        {
            private readonly Page iPage;

            public BusyScope(Page page)
            {
                iPage = page;
                iPage.IsBusy = true;
            }

            public void Dispose()
            {
                iPage.IsBusy = false;
            }
        }
    }
}
