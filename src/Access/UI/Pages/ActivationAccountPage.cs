using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Where the account activation page is shown from (used by
    /// LoginPage.DoActivationAccount): the app's UI service.
    /// </summary>
    public static class ActivationAccountPage
    {
        public static IUIService GetRepository()
        {
            return DependencyService.Get<IUIService>();
        }
    }
}
