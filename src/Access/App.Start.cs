using System;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The start of the App: the instance the Android activity loads and the lifecycle hooks the
    /// platform registers. Its pages are shown by App.Pages.cs.
    /// </summary>
    public partial class App : Draritia.Core.Application
    {
        private const string TAG = "App";

        /// <summary>
        /// The running App; set by the constructor, so it is null until LoadApplication ran.
        /// </summary>
        public static App Instance { get; private set; }

        /// <summary>
        /// The navigation of the root page, which holds the modal pages of the app.
        /// </summary>
        public static INavigation NavigationInstance
        {
            get { return Instance?.MainPage?.Navigation; }
        }

        private Cyteno.Core.Services.LogLevel logLevel;

        /// <summary>
        /// Takes the log lines of the auth and internal-core SDKs (InitLogging) into the app's log.
        /// </summary>
        private readonly Action<string> logger = (message) => Cyteno.Core.Services.Log.Info(TAG, message);

        private event EventHandler iSleeping;
        private event EventHandler iResuming;

        public App()
        {
            Instance = this;
            // The managers' prompts, toasts and controls go through the app's UI service.
            AccessUtilities.SessionState.GetInstance().SetPrimaryCredentials((AccessUtilities.IAppUi)DependencyService.Get<com.cyrodor.Access.UI.IUIService>());
            Cyteno.Core.Services.LocationService.StatusChanged += onLocationStatusChanged;
            global::Platform.NotificationManager.UpdateRemoteNotificationReceived((type, data, clicked) => HandleNotificationAsync(type, data));
            createRootPage();
        }

        /// <summary>
        /// Sets MainPage to the root that the app's pages are shown over.
        /// </summary>
        partial void createRootPage();

        /// <summary>
        /// Shows the first pages: the splash, then home or sign-in.
        /// </summary>
        partial void showFirstPages();

        /// <summary>
        /// Asks for the passcode or fingerprint again.
        /// </summary>
        partial void showPasscodeValidation();

        protected override void OnStart()
        {
            base.OnStart();
            // The SDK loggers follow the configured level; a failure is only logged.
            InitLogging(EnumExtension.ConvertFrom(Configuration.Get().LogLevel)).ContinueWith(
                (task) => Cyteno.Core.Services.Log.Error(TAG, task.Exception.ToString()), TaskContinuationOptions.OnlyOnFaulted);
            OnLockScreenStart();
            showFirstPages();
        }

        protected override void OnSleep()
        {
            base.OnSleep();
            iSleeping?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnResume()
        {
            base.OnResume();
            iResuming?.Invoke(this, EventArgs.Empty);
            OnApplicationResumed(false);
            Cyteno.Core.Services.AppVisibilityService.GetInstance().NotifyAppActivated();
        }

        /// <summary>
        /// Applies the app's theme again, e.g. after the platform changed its appearance.
        /// </summary>
        public Task SetAppThem()
        {
            SwitchTheme(doInitializeTheme());
            return Task.CompletedTask;
        }

        /// <summary>
        /// The passcode settings are backed up when the app goes to the background.
        /// </summary>
        public void registerStorageLifeCycleEvents()
        {
            iSleeping += (sender, e) => Passcode.Get().Backup();
        }

        /// <summary>
        /// Leaving the app starts the passcode timeout; coming back after it ran out asks for the
        /// passcode or fingerprint again.
        /// </summary>
        public void registerBiometricsLifeCycleEvents()
        {
            iSleeping += (sender, e) => Passcode.Get().RenewTimeout(DateTime.Now);
            iResuming += (sender, e) =>
            {
                if (Passcode.Get().MustValidateAgain(DateTime.Now))
                {
                    showPasscodeValidation();
                }
            };
        }

        /// <summary>
        /// Hands an NFC card-emulation transaction on to the door access service, which reports
        /// the access and shows its result.
        /// </summary>
        public Task onHceSendAccessReportAndShowResult(HceTransactionInfo transaction)
        {
            return AccessUtilities.DoorAccessService.onHceSendAccessReportAndShowResult(transaction);
        }

        public PrivacyPolicyPrompt GetPrivacyPolicyPrompt()
        {
            return new PrivacyPolicyPrompt();
        }

        public void CloseApp()
        {
            global::Platform.ApplicationService.CloseApp();
        }

        public static void RunOnMain(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }

        /// <summary>
        /// Runs the task on the main thread; a failure is logged under the page's type.
        /// </summary>
        public static void RunOnMain(Func<Task> action, Page page = null)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await action();
                }
                catch (Exception e)
                {
                    Cyteno.Core.Services.Log.Error(page?.GetType().Name ?? TAG, e.ToString());
                }
            });
        }
    }
}
