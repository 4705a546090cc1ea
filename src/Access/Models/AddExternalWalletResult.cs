namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// How exporting a credential to the phone's external wallet ended (missing from the first
    /// commit; written from its caller, WalletCardDetailPage.requestAddExternalWallet).
    /// </summary>
    public enum enumAddExternalWalletResult
    {
        success,
        existed,
        failed,
        cancelled
    }
}
