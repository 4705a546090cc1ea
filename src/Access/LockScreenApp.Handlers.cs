using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AccessUtilities;
using com.cyrodor.access.Motion.Services;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using Cyteno.Core.Services;
using Plugin.SimpleAudioPlayer;
using App.Security;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The members LockScreenApp (LockScreenApp.cs, now a piece of the App) calls and does not
    /// declare (used by AccountLoader and AccessHelper): the start that completes the readiness the
    /// callers wait for, the shake-to-open and alarm handling with their guards, and the handlers
    /// it registers.
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// The alarm sound, an embedded resource of the app; the tree ships none, so nothing plays.
        /// </summary>
        private const string ALARM_SOUND = "alarm.wav";

        /// <summary>
        /// True while a shake-to-open runs (the app is busy).
        /// </summary>
        private bool isBusy;

        /// <summary>
        /// True while the alarm sound plays.
        /// </summary>
        private bool isAlarmPlaying;

        private readonly object alarmLock = new object();

        private ICommand command;

        /// <summary>
        /// The running App, under the name LockScreenApp's lines use.
        /// </summary>
        private static App OriginalApplication
        {
            get { return Instance; }
        }

        /// <summary>
        /// LockScreenApp's part of the App's start: on the first start the shake and alarm
        /// handlers that Unsubscribe removes are registered; each start starts the motion service
        /// (StartMotionService), loads the card data (OnApplicationResumed) and releases
        /// IsReadyAsync.
        /// </summary>
        private void OnLockScreenStart()
        {
            if (s_isFirstStart)
            {
                AlarmStateNotifier.Register(OnIsAlarmStateChanged);
                Motion.RegisterOnShaked += OnShakeHasBeenTriggered;
            }
            StartMotionService();
            OnApplicationResumed(s_isFirstStart);
            s_isFirstStart = false;
            s_isInitialized = true;
            s_startupCompletion.TrySetResult(true);
        }

        /// <summary>
        /// Ends when the app has started (OnStart ran).
        /// </summary>
        public Task<bool> IsReadyAsync()
        {
            return s_startupCompletion.Task;
        }

        public bool IsBusy()
        {
            return isBusy;
        }

        /// <summary>
        /// The page an association alert is shown on: the top modal page, else the root.
        /// </summary>
        private Xamarin.Forms.Page CurrentNavigationPage
        {
            get { return MainPage?.Navigation?.ModalStack.LastOrDefault() ?? MainPage; }
        }

        /// <summary>
        /// Shake to open: the nearest of the readers in range is opened with the shake credential,
        /// as the wallet's push-to-open does (DoorAccessService); isBusy holds off a second shake.
        /// </summary>
        private async Task SendShakeAlertAsync()
        {
            isBusy = true;
            try
            {
                var readers = SessionState.GetInstance().GetPelririoEngine()?.scannedPeripherals?
                    .Select(peripheral => peripheral.AssignedReader)
                    .Where(reader => reader != null)
                    .ToList() ?? new List<Reader>();
                await DoorAccessService.FilterNearestSensorAndAuthenticate(readers, OpenDoorType.Shake);
            }
            catch (Exception e)
            {
                Log.Error(TAG, e.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Plays the alarm sound once; isAlarmPlaying holds off a second start while it is loaded.
        /// </summary>
        private Task PlayAlarmSoundAsync()
        {
            isAlarmPlaying = true;
            try
            {
                var sound = typeof(App).Assembly.GetManifestResourceStream(ALARM_SOUND);
                if (sound != null)
                {
                    var player = CrossSimpleAudioPlayer.Current;
                    player.Load(sound);
                    player.Play();
                }
            }
            finally
            {
                isAlarmPlaying = false;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// An alarm state that is raised sounds the alarm.
        /// </summary>
        private void OnIsAlarmStateChanged(bool isAlarmState)
        {
            if (isAlarmState)
            {
                HandleIsAlarmState();
            }
        }

        /// <summary>
        /// After a rejected association the sign-in page is shown again.
        /// </summary>
        private void OnRejectionDismissed()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                var navigationPage = new CustomNavigationPage(CreateLoginPage());
                ApplyNavigationStyle(navigationPage.CurrentPage, navigationPage);
                MainPage = navigationPage;
            });
        }

        /// <summary>
        /// Card emulation runs on Android only.
        /// </summary>
        private bool IsSupportedSendOsVal()
        {
            return Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android;
        }

        /// <summary>
        /// When NFC is turned on, the card data is loaded again for the card emulation.
        /// </summary>
        private void OnNfcSettingChanged(bool enabled)
        {
            if (enabled)
            {
                OnApplicationResumed(false);
            }
        }
    }
}
