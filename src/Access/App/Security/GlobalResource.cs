using com.cyrodor.Access.TranslatorUtils.Resources;

namespace App.Security
{
    /// <summary>
    /// The texts of the invitation popup by their resource keys (used by AccountLoader): each is
    /// looked up in the app's translations (TranslationData) under its key; a key the
    /// translations do not hold gives the key itself.
    /// </summary>
    public static class GlobalResource
    {
        public static string LB_COMPANY_INVITATION_RECEIVED => Get(nameof(LB_COMPANY_INVITATION_RECEIVED));
        public static string LB_MULTIACCOUNT_OWNER_MESSAGE => Get(nameof(LB_MULTIACCOUNT_OWNER_MESSAGE));
        public static string LB_PENDING_INVITATION => Get(nameof(LB_PENDING_INVITATION));
        public static string LB_TWOACCOUNT_ACCEPTED => Get(nameof(LB_TWOACCOUNT_ACCEPTED));
        public static string LB_TWOACCOUNT_EXISTING => Get(nameof(LB_TWOACCOUNT_EXISTING));
        public static string BTN_Accept => Get(nameof(BTN_Accept));
        public static string BTN_Decline => Get(nameof(BTN_Decline));
        public static string BTN_NEXT => Get(nameof(BTN_NEXT));

        public static string Get(string key)
        {
            return TranslationData.ResourceManager.GetString(key, TranslationData.Culture) ?? key;
        }
    }
}
