using AccessUtilities;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The two-factor state of the sign-in in progress: the one-time code entered and whether it
    /// was verified, and the UI that asks for the code.
    /// </summary>
    public class TwoFaManager
    {
        private static TwoFaManager instance;
        private static string sOtp;
        private static bool sHasVerifiedOtp;

        public static TwoFaManager GetInstance()
        {
            if (instance == null)
            {
                instance = new TwoFaManager();
            }
            return instance;
        }

        public static string GetOtp()
        {
            return sOtp;
        }

        public static void SetOtp(string otp)
        {
            sOtp = otp;
        }

        public static bool HasVerifiedOtp()
        {
            return sHasVerifiedOtp;
        }

        public static void SetHasVerifiedOtp(bool verified)
        {
            sHasVerifiedOtp = verified;
        }

        /// <summary>
        /// The app's UI service, which shows the two-factor page.
        /// </summary>
        public IAppUi GetNavigator()
        {
            return SessionState.GetInstance().GetPrimaryCredentials();
        }
    }
}
