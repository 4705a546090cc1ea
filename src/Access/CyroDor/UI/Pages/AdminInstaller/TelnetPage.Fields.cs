namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class TelnetPage
    {
        private const string TAG = nameof(TelnetPage);
        private bool isTelnetEnabled;
        private string telnetPassword;
    }
}
