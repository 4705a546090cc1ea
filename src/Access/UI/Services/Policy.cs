namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The privacy policy a server refusal names: whose policy it is (an organisation's or the
    /// enterprise's) and the account it concerns.
    /// </summary>
    public class Policy
    {
        private readonly CyroDorService.PrivacyType iPrivacyType;
        private readonly long iAccountID;

        public Policy(CyroDorService.PrivacyType privacyType, long accountID)
        {
            iPrivacyType = privacyType;
            iAccountID = accountID;
        }

        public CyroDorService.PrivacyType GetPrivacyType()
        {
            return iPrivacyType;
        }

        public long GetAccountID()
        {
            return iAccountID;
        }
    }

    public static class CyroDorService
    {
        /// <summary>
        /// Whose privacy policy a Policy names.
        /// </summary>
        public enum PrivacyType
        {
            Company,
            Enterprise
        }
    }
}
