namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// How exporting a credential to the phone's external wallet ended (used by
    /// WalletCardDetailPage.requestAddExternalWallet).
    /// </summary>
    public enum enumAddExternalWalletResult
    {
        success,
        existed,
        failed,
        cancelled
    }
}
