using Cyteno.Core.Extensions;

namespace App.Security
{
    /// <summary>
    /// The sign-in rules of AccessHelper: an account given by phone number signs in with a
    /// one-time code, as the sign-in pages do (CredentialPage, WalletLoginPage).
    /// </summary>
    public static class LoginHelper
    {
        public static bool RequiresOtpLogin(string login, string region)
        {
            return !login.IsNullOrEmpty() && !login.IsEmail() && login.IsPhoneNumber(region);
        }
    }
}
