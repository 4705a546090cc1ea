namespace com.cyrodor.wallet.internalCore.entity
{
    /// <summary>
    /// The wallet account a Google sign-in result belongs to (its id goes with the login request).
    /// </summary>
    public class Account
    {
        public string id { get; set; }
    }
}
