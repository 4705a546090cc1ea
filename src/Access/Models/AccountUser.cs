namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The sign-in limits of an account's user (used by WalletAuthVerificationPage).
    /// </summary>
    public static class AccountUser
    {
        /// <summary>
        /// The failed sign-ins after which the account is locked: the sign-in page
        /// (CredentialPage.onLogin) shows the account as locked from five attempts on.
        /// </summary>
        public const int MAX_LOGIN_FAILED = 5;
    }
}
