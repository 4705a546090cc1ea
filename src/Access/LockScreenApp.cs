/*
 * Handles device shakes, app resume, log routing, navigation bar styling and NFC setting
 * registration for the application class. A shake first starts the alarm sound and then the shake
 * alert, each on a worker thread. Each start sits behind a check of a busy flag, a lock and a
 * second check. Resume loads BLE and DesFire data from local storage, synchronously only at an
 * Android app start. Pipe-delimited log messages are split into level, tag and text before being
 * passed to the matching Log method.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.access.Motion.Services;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;
using NavigationPage = Draritia.Core.UI.Pages.NavigationPage;
using com.cyrodor.wallet.sdk.lib.Models;
using App.Security;


namespace com.cyrodor.Access {

    public partial class App : Draritia.Core.Application
    {
        #region ** fields **

        private static readonly object _syncRoot = new object();
        /// <summary>
        /// Lock taken by HandleShake around the second isBusy check, before the shake alert task is
        /// started.
        /// </summary>
        private static readonly object _object = new object();
        private static bool s_isFirstStart = true;
        private static TaskCompletionSource<bool> s_startupCompletion = new TaskCompletionSource<bool>();
        private static BackgroundService s_backgroundService = null;
        private static bool s_isInitialized = false;

        #endregion




        #region ** actions **

        private static Action<bool> action_ActiveChanged = null;


        /// <summary>
        /// The setter replaces the stored delegate. Using += on the property reads it and writes it
        /// back without locking, so subscriptions made at the same time from several threads can
        /// lose one.
        /// </summary>
        public static Action<bool> ActiveChanged {
            get => action_ActiveChanged;
            set => action_ActiveChanged = value;
        }


        private static Action<bool> action_LockChanged = null;


        public static Action<bool> LockChanged {
            get => action_LockChanged;
            set => action_LockChanged = value;
        }


        private static Action<bool> action_MotionChanged = null;


        public static Action<bool> MotionChanged {
            get => action_MotionChanged;
            set => action_MotionChanged = value;
        }


        /// <summary>
        /// Serializes GetCurrentPopupPage and guards the cached m_currentPopupPage.
        /// </summary>
        private static readonly object lck_cnctPage = new object();
        private static Xamarin.Forms.Page m_currentPopupPage = null;


        /// <summary>
        /// Returns the top page of the main page's modal stack. If that throws, for example Last()
        /// on an empty stack, the error is logged and the last cached page is returned instead,
        /// which is null before any successful call.
        /// </summary>
        private static Xamarin.Forms.Page GetCurrentPopupPage()
        {
            lock (lck_cnctPage)
            {
                try
                {
                    // Cached so a later failing call can still return the most recent known popup.
                    m_currentPopupPage = OriginalApplication.MainPage.Navigation.ModalStack.Last();
                    return m_currentPopupPage;
                }
                catch (Exception ex)
                {
                    Log.Exception(TAG, DebugCreateString.CURRENT_PAGE_ERROR, ex);
                }

                return m_currentPopupPage;
            }
        }


        #endregion //// actions




        #region ------Implements

        #region -- override Application<Application>

        private void StopLocationUpdates()
        {
            PrintFunc(DebugCreateString.STOP_LOCATION_UPDATE);
            LocationService.StopUpdate();
        }


        /// <summary>
        /// Empty hook that subclasses override; the base class does nothing here.
        /// </summary>
        protected virtual void OnBeforeStart()
        {
        }


        /// <summary>
        /// Acts only when ShakeBackground is enabled and the device is not locked; otherwise it
        /// just logs the elapsed time. The alarm sound is triggered before the alert.
        /// </summary>
        public void HandleShake()
        {
            PrintFunc(DebugCreateString.Start());

            if (Configuration.Get().ShakeBackground && ! Cyteno.Core.Services.Security.IsDeviceLocked())
            {
                Log.Debug(TAG, DebugCreateString.Start());

                HandleIsAlarmState();

                if (! isBusy)
                {
                    lock (_object)
                    {
                        // Rechecked under _object because isBusy may have changed after the
                        // unlocked outer check.
                        if (! isBusy)
                        {
                            // Not awaited, so HandleShake returns before the alert has been sent.
                            Task.Run(SendShakeAlertAsync).Forget();
                        }
                    }
                }
              
            }
            else
            {
                PrintFunc(DebugCreateString.DoneElapsedTime());
            }
        }


        private void HandleIsAlarmState()
        {
            PrintFunc(DebugCreateString.ALARM_STATE);

            // Same check-lock-check pattern as the alert, guarded by isAlarmPlaying and alarmLock, so overlapping
            // shakes start the alarm sound only once.
            if (! isAlarmPlaying)
            {
                lock (alarmLock)
                {
                    if (! isAlarmPlaying)
                    {
                        Task.Run(PlayAlarmSoundAsync);
                    }
                }
            }
        }


        /// <summary>
        /// Calls OnStart again directly on the caller's thread.
        /// </summary>
        public void Restart() {
            OnStart();
        }


		/// <summary>
		/// Static so it can be added to and removed from Motion.RegisterOnShaked without an
		/// instance. It does nothing while OriginalApplication is null.
		/// </summary>
		static void OnShakeHasBeenTriggered() {
            OriginalApplication?.HandleShake();
        }


        /// <summary>
        /// Removal matches delegates by target and method, so the same static method group given at
        /// registration is removed here.
        /// </summary>
        public void Unsubscribe()
        {
            AlarmStateNotifier.Unregister(OnIsAlarmStateChanged);
            Motion.RegisterOnShaked -= OnShakeHasBeenTriggered;
        }


        protected virtual void ResendAccessReport(bool isHighPriorityImport = false) {
            // Resends with false as the first flag; the callback writes its log entry with the TAG
            // plus RESENDING prefix.
            AccessControl.AccessManager2.GetInstance().ResendAccessReportAndDeviceSetting(false, isHighPriorityImport, e => e.writeLog(TAG + DebugCreateString.RESENDING));
        }


        void LoadBleDesFireDataFromLocalDatabase()
        {
            try
            {
                var isAdminApp = AppPackageExtension.IsAdminApp(Cyteno.Core.Services.Device.Info.AppPackageType);

                // BleDesFire loads before DesFire; an exception in the first call skips the second
                // and the getter setup, and is only logged.
                global::Platform.ManagerRegistry.BleDesFire.loadLocalData();
                global::Platform.ManagerRegistry.DesFire.loadLocalData();

                if (!isAdminApp)
                {
                    // The BLE data getter is installed only for non-admin app packages.
                    global::Platform.ManagerRegistry.BleDesFire.setBleDataGetter();
                }
            }
            catch (Exception ex)
            {
                Log.Exception(TAG, DebugCreateString.LOAD_DESFIRE_DATA_ERROR, ex);
            }
        }



        void OnApplicationResumed(bool isAppStart)
        {
            // At Android app start the data loads on the calling thread, so it is in place before
            // startup continues. Every other case loads it in the background and returns at once.
            if (isAppStart && Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                LoadBleDesFireDataFromLocalDatabase();
            }
            else
            {
                Task.Run(() => LoadBleDesFireDataFromLocalDatabase()).Forget();
            }
        }


        /// <summary>
        /// Example: "a|X|Door:open:late" gives the level "X" and the tag plus TAG_SEPARATOR plus
        /// "Door". The text is "open" and "late" joined with MESSAGE_SEPARATOR. With fewer than two
        /// '|' the whole message is logged at LEVEL_DEBUG with TAG_SUFFIX added to the tag.
        /// </summary>
        private void WriteLog(string tag, string message)
        {
            if (StringExtension.IsNullOrEmpty(message))
                return;

            var level = DebugCreateString.LEVEL_DEBUG;
            var text = message;
            var parts = message.Split('|');

            // A structured message whose third part has no ':' leaves segments with a single
            // entry, which then serves as the text.
            if (parts.Length > 2)
            {
                level = parts[1];
                var segments = parts[2].Split(':');
                tag = tag + DebugCreateString.TAG_SEPARATOR + segments[0];
                // Skip(1).Take(Length - 1) yields every segment after the first; with exactly two
                // segments the second is used as is.
                text = segments.Length > 2 ? string.Join(DebugCreateString.MESSAGE_SEPARATOR, segments.Skip(1).Take(segments.Length - 1)) : segments.Length > 1 ? segments[1] : segments[0];
            }
            else
            {
                tag += DebugCreateString.TAG_SUFFIX;
            }

            // A level that matches none of these constants writes nothing.
            if (level == DebugCreateString.LEVEL_TRACE)
            {
                Log.Trace(tag, text);
            }
            else if (level == DebugCreateString.LEVEL_DEBUG)
            {
                Log.Debug(tag, text);
            }
            else if (level == DebugCreateString.LEVEL_INFO)
            {
                Log.Info(tag, text);
            }
            else if (level == DebugCreateString.LEVEL_WARNING)
            {
                Log.Warning(tag, text);
            }
            else if (level == DebugCreateString.LEVEL_ERROR)
            {
                Log.Error(tag, text);
            }
        }


        /// <summary>
        /// The getter is private, so only this class can read the assigned command.
        /// </summary>
        public ICommand Command
        {
            private get => command;
            set => command = value;
        }


        protected virtual void ReadLeashingMode()
        {
            // The value is discarded; only the effects of Configuration.Get() and the property
            // getter remain.
            _ = Configuration.Get().LeashingMode;
        }
        #endregion


        private void ReceivedSensorChangeSenderInfo(SensorChangeInfo sensorChangeInfo) {
        }


        void HandleAssociationRejection(string msg, Exception exception, int delay)
        {
            // Shows the rejection on the current navigation page and calls OnRejectionDismissed
            // when it is dismissed.
            AssociationAlert.ShowRejection(CurrentNavigationPage, msg, exception, delay, OnRejectionDismissed);
        }


        protected virtual void InitializeAuthenticationEngine()
        {
            // The returned engine is discarded; the call is made only for its effect.
            AccessUtilities.SessionState.GetInstance().GetPelririoEngine();
        }


        private void PrintFunc(string message)
        {
            // Prefixes every message with the managed thread id, so logs show which thread ran
            // each step.
            Log.Debug(TAG, string.Format(DebugCreateString.THREAD_MESSAGE_FORMAT, Thread.CurrentThread.ManagedThreadId, message));
        }


        protected virtual MainPage CreateMainPage()
        {
            return new MainPage();
        }


        protected virtual LoginPage CreateLoginPage()
        {
            // Subclasses override this and CreateMainPage to supply other pages.
            return new WalletLoginPage(DebugCreateString.LOGIN_PAGE_TITLE, null, true, true);
        }


        public virtual void ApplyNavigationStyle(Xamarin.Forms.Page page, CustomNavigationPage appstorePage)
        {
            // Does nothing when no navigation page is given; otherwise it sets a white bar with
            // dark title text, no back button title and custom back and menu icons.
            if (appstorePage != null)
            {
                var titleView = new NavigationBarTitleView();
                NavigationPage.SetTitleView(appstorePage, titleView);

                var font = NavigationPage.GetBarTitleFont(appstorePage);
                // Keeps the current bar title font and changes only its size.
                NavigationPage.SetBarTitleFont(appstorePage, font.WithSize(17.74));

                NavigationPage.SetHasBackButton(appstorePage, false);
                appstorePage.BarTextColor = Color.FromHex("#18181D");
                appstorePage.SetValue(NavigationPage.BarBackgroundColorProperty, Color.White);
                NavigationPage.SetBackButtonTitle(appstorePage, string.Empty);
                NavigationPage.SetBarBackgroundGradientColors(appstorePage, new Color[] { Color.White, Color.White });
                appstorePage.SetValue(NavigationPage.BarTitleColorProperty, Color.FromHex("#18181D"));
                NavigationPage.SetBarBackIcon(appstorePage, new FileImageSource { File = "ic_back_panel.png" });
                NavigationPage.SetBarMenuIcon(appstorePage, new FileImageSource { File = "ic_appstore_panel.png" });
            }
        }


        /// <summary>
        /// Supports the card manager.
        /// </summary>
        void InitializeSupportCardManager()
        {
            // Registration for NFC setting changes happens only when all three checks pass, in
            // this order: send-OS support, NFC support, and a non-admin package.
            if (!IsSupportedSendOsVal())
                return;
            if (!global::Platform.ApplicationService.IsSupportNfc())
                return;
            if (AppPackageExtension.IsAdminApp(Cyteno.Core.Services.Device.Info.AppPackageType))
                return;

            global::Platform.AuthEngineRegistry.get<IAuthV2DesfireManager>().onNfcSystemSettingChanged(OnNfcSettingChanged);
        }


        private void LogErrorDetail(ErrorDetail errorDetail)
        {
            // A null detail is ignored without logging.
            if (errorDetail != null)
            {
                PrintFunc(string.Format(DebugCreateString.ERROR_DETAIL_FORMAT, errorDetail));
            }
        }
        #endregion
    }
}
