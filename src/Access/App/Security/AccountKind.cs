namespace App.Security
{
    /// <summary>
    /// How an invited account is registered (used by AccountLoader, whose invitation popup passes
    /// it to AccessHelper.AuthenticateAccountAsync): accepted into the user's own company, an
    /// existing account in another company, or declined.
    /// </summary>
    public enum AccountKind
    {
        Accepted,
        Existing,
        Declined
    }
}
