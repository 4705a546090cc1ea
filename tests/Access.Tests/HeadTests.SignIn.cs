using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.Droid;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Pages.Passcode;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The sign-in page's button (WalletLoginPage) in the app as the phone starts it, the back key
    /// and the passcode page (PasscodePage) over it.
    /// </summary>
    [Collection("Forms")]
    public class HeadSignInTests
    {
        /// <summary>Keeps the errors the app's listener is handed.</summary>
        sealed class ErrorRecorder : AccessUtilities.IExceptionListener
        {
            public readonly List<Exception> Errors = new List<Exception>();

            public Task<bool> ExceptionHandled(Exception error, bool showUI = false)
            {
                lock (Errors)
                    Errors.Add(error);
                return Task.FromResult(true);
            }
        }

        /// <summary>The page the user sees.</summary>
        static Page shown() => (Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity as Xamarin.Forms.Platform.Android.FormsApplicationActivity)?.ShownPage;

        /// <summary>Starts the app as the phone does and skips the user guide.</summary>
        static async Task<WalletLoginPage> startAtSignIn()
        {
            ConfigurationTests.StoreLeashingProbe();
            var info = (Cyteno.Core.Services.DeviceInfoImpl)Cyteno.Core.Services.Device.Info;
            if (info.ScreenInformation == null)
                info.ScreenInformation = new Cyteno.Core.Services.ScreenInfoImpl().SetSize(new Size(400, 800));
            new MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer).OnCreate();
            await Task.Run(() => Android.App.Application.Context.StartActivity(new Intent(Android.App.Application.Context, typeof(MainActivity))));
            UserGuidePage skipped = null;
            for (int i = 0; i < 200 && !(shown() is WalletLoginPage); i++)
            {
                if (shown() is UserGuidePage guide && guide != skipped)
                    Device.BeginInvokeOnMainThread(((IMenuItemController)(skipped = guide).ToolbarItems.First()).Activate);
                await Task.Delay(50);
            }
            return Assert.IsType<WalletLoginPage>(shown());
        }

        /// <summary>Keeps the activities the phone stops.</summary>
        sealed class StopRecorder : Java.Lang.Object, Android.App.Application.IActivityLifecycleCallbacks
        {
            public readonly List<Android.App.Activity> Stopped = new List<Android.App.Activity>();
            public void OnActivityStopped(Android.App.Activity activity) => Stopped.Add(activity);
            public void OnActivityCreated(Android.App.Activity activity, Android.OS.Bundle savedInstanceState) { }
            public void OnActivityDestroyed(Android.App.Activity activity) { }
            public void OnActivityPaused(Android.App.Activity activity) { }
            public void OnActivityResumed(Android.App.Activity activity) { }
            public void OnActivitySaveInstanceState(Android.App.Activity activity, Android.OS.Bundle outState) { }
            public void OnActivityStarted(Android.App.Activity activity) { }
        }

        // Presses back, recording the intents handed to other apps and the activities stopped.
        static (List<Intent> taken, StopRecorder stops) pressBack(MainActivity activity)
        {
            var stops = new StopRecorder();
            ((Android.App.Application)Android.App.Application.Context).RegisterActivityLifecycleCallbacks(stops);
            var taken = new List<Intent>();
            Action<Intent> take = taken.Add;
            Android.App.OtherApps.Opened += take;
            try
            {
                activity.OnBackPressed();
            }
            finally
            {
                Android.App.OtherApps.Opened -= take;
                ((Android.App.Application)Android.App.Application.Context).UnregisterActivityLifecycleCallbacks(stops);
            }
            return (taken, stops);
        }

        [Fact]
        public async Task Back_on_the_sign_in_page_goes_to_the_home_screen()
        {
            await startAtSignIn();
            var activity = (MainActivity)Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
            var (taken, stops) = pressBack(activity);
            var home = Assert.Single(taken);
            Assert.Equal(Intent.ActionMain, home.Action);
            Assert.Contains(Intent.CategoryHome, home.Categories);
            Assert.Contains(activity, stops.Stopped);
        }

        [Fact]
        public async Task Back_with_a_popup_open_closes_only_the_popup()
        {
            await startAtSignIn();
            var activity = (MainActivity)Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
            var answer = ConfirmPopupPage.ShowConfirm("title", "back with a popup", "Yes", "No");
            ConfirmPopupPage popup = null;
            for (int i = 0; i < 100 && popup == null; i++, await Task.Delay(50))
                popup = PopupNavigation.Instance.PopupStack.OfType<ConfirmPopupPage>().LastOrDefault(p => p.Message == "back with a popup");
            var (taken, stops) = pressBack(activity);
            Assert.False(await answer);
            Assert.DoesNotContain(popup, PopupNavigation.Instance.PopupStack);
            Assert.Empty(taken);
            Assert.DoesNotContain(activity, stops.Stopped);
        }

        [Fact]
        public async Task A_cancelled_passcode_popup_answers_idle()
        {
            await startAtSignIn();
            var page = new PasscodePage(PasscodeTarget.Validate, null);
            await PopupNavigation.Instance.PushAsync(page);
            for (int i = 0; i < 100 && shown() != page; i++)
                await Task.Delay(50);

            page.cancelPasscode();

            Assert.Same(page.Result, await Task.WhenAny(page.Result, Task.Delay(5000)));
            Assert.Equal(Response.IDLE, await page.Result);
            for (int i = 0; i < 100 && PopupNavigation.Instance.PopupStack.Contains(page); i++)
                await Task.Delay(50);
            Assert.DoesNotContain(page, PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public async Task A_passcode_page_cancelled_in_the_navigation_answers_idle()
        {
            await startAtSignIn();
            var navigation = Application.Current.MainPage.Navigation;
            var check = com.cyrodor.Access.UI.Services.UIApplication.GetInstance().CheckPasscode(null);
            for (int i = 0; i < 100 && !(navigation.NavigationStack.LastOrDefault() is PasscodePage); i++)
                await Task.Delay(50);
            var page = Assert.IsType<PasscodePage>(navigation.NavigationStack.Last());

            page.cancelPasscode();

            Assert.Same(check, await Task.WhenAny(check, Task.Delay(5000)));
            Assert.Equal(Response.IDLE, await check);
            Assert.DoesNotContain(page, navigation.NavigationStack);
        }

        [Fact]
        public async Task The_button_runs_the_account_check_for_a_valid_address_only()
        {
            var previous = App.Access.ListenerRegistry.GetListener();
            var errors = new ErrorRecorder();
            // The check's request is formed with a hidden string (Resources.StringTable); the page's
            // handling passes that error on to the app's listener, which shows no notice for it.
            Func<Exception, bool> fromCheck = e => e is ArgumentNullException a && a.ParamName == "format";
            try
            {
                var control = (NewAuthenticateControl)(await startAtSignIn()).getAuthView();
                App.Access.ListenerRegistry.SetListener(errors);
                control.UrlText = "https://portal.example.com";

                control.EmailText = "jane";
                control.NextButtonCommand.Execute(null);
                await Task.Delay(200);
                lock (errors.Errors)
                    Assert.DoesNotContain(errors.Errors, e => fromCheck(e));

                control.EmailText = "jane@example.com";
                control.NextButtonCommand.Execute(null);
                for (int i = 0; i < 100 && errors.Errors.Count == 0; i++)
                    await Task.Delay(50);
                lock (errors.Errors)
                    Assert.Contains(errors.Errors, e => fromCheck(e));
            }
            finally
            {
                App.Access.ListenerRegistry.SetListener(previous);
            }
        }
    }
}
