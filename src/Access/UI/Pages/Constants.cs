using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The error codes the verification pages' toasts report (Toast.Error(int, ...)) and the
    /// phone check they make on the typed account.
    /// </summary>
    public static class Constants
    {
        public const int LOGIN_FAIL = 144;
        public const int INFORMATION_CHANGE_FAILURE = 145;

        // The parameters of joining an organisation (AuthVerificationPage): its code and the
        // verified account.
        public const string PARAM_ORGANIZATION_CODE = "ORGANIZATION_CODE";
        public const string PARAM_VERIFICATION_CODE = "VERIFICATION_CODE";

        /// <summary>
        /// Whether the text is a phone number of the country (CredentialPage.DefaultCountry).
        /// </summary>
        public static bool isFormattedPhone(string text, string country)
        {
            return !string.IsNullOrEmpty(text) && text.IsPhoneNumber(country);
        }
    }
}
