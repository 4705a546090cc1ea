using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages.Passcode;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The app's running UI as UIService reaches it: the main page, stopping the reader modes,
    /// the account service, the passcode check and the time the last authentication was stopped.
    /// </summary>
    public class UIApplication
    {
        private static UIApplication instance;
        private static long stopAuthenticationTimeTicks = long.MaxValue;

        public static UIApplication GetInstance()
        {
            return instance ?? (instance = new MainStoryboardViewModel());
        }

        public static long GetStopAuthenticationTimeTicks()
        {
            return Interlocked.Read(ref stopAuthenticationTimeTicks);
        }

        public static void SetStopAuthenticationTime(long ticks)
        {
            Interlocked.Exchange(ref stopAuthenticationTimeTicks, ticks);
        }

        public Page GetMainPage()
        {
            return Application.Current?.MainPage;
        }

        /// <summary>
        /// Stops scanning and leashing (the organisation the user left no longer opens doors).
        /// </summary>
        public void StopAllProcess()
        {
            _ = global::AccessControl.LeashingManager.StopAllMode();
        }

        public UIAccountService GetAccountService()
        {
            return new UIAccountService(this);
        }

        /// <summary>
        /// Asks for the passcode on the main page; with noInputRequest nothing is asked and the
        /// passcode counts as not validated.
        /// </summary>
        public async Task<Response> CheckPasscode(Reader reader, bool noInputRequest = false)
        {
            if (noInputRequest)
            {
                return Response.NoValidate;
            }
            var pinPage = new PasscodePage(PasscodeTarget.Validate, null);
            var navigation = GetMainPage() is FlyoutPage flyoutPage ? flyoutPage.Detail.Navigation : GetMainPage().Navigation;
            await navigation.PushAsync(pinPage);
            var result = await pinPage.Result;
            await navigation.PopAsync();
            return result;
        }
    }

    /// <summary>
    /// The account actions UIService asks of the running UI: activating a user shows the device
    /// activation page for the account on the main page.
    /// </summary>
    public class UIAccountService
    {
        private readonly UIApplication iApplication;

        public UIAccountService(UIApplication application)
        {
            iApplication = application;
        }

        public Task<Account> ActivateUser(Account account, CancellationToken cancelToken)
        {
            var uiService = DependencyService.Get<IUIService>() as UIService ?? new UIService();
            return uiService.ShowActivationPage(iApplication.GetMainPage().Navigation, account, false, true);
        }
    }
}
