namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The identity provider (IdP) an account signs in with for one organisation.
    /// </summary>
    public class User2fa : BaseIdentity
    {
        /// <summary>
        /// Spreads the accounts apart so that account and company give one record ID.
        /// </summary>
        private const long ACCOUNT_FACTOR = 1000003L;

        public long AccountID { get; set; }

        public long CompanyID { get; set; }

        public string IdpID { get; set; }

        public User2fa()
        {
        }

        public User2fa(long accountId, long companyId, string idpId)
        {
            AccountID = accountId;
            CompanyID = companyId;
            IdpID = idpId;
            ID = unchecked(accountId * ACCOUNT_FACTOR + companyId);
        }
    }
}
