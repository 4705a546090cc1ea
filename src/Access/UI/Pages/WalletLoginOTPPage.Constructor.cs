namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The constructor WalletLoginPage and WalletLoginTwoFaPage call: the page signs in the phone
    /// number (or user name) it is opened for, on the server the app points at.
    /// </summary>
    public partial class WalletLoginOTPPage
    {
        public WalletLoginOTPPage(string emailPhone, bool acceptJoinOrg = false) : this()
        {
            PhoneNumber = emailPhone;
            accountName = emailPhone;
            setAcceptToJoin(acceptJoinOrg);
        }
    }
}
