using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Droid;
using com.cyrodor.Access.Droid.Services;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;
using Xunit;
using DroidUtils = com.cyrodor.Access.Droid.Utils.Utils;

namespace Access.Tests
{
    /// <summary>
    /// The app head (Access.Droid): the start chain's rules through its own code on the Android stand-in.
    /// </summary>
    [Collection("Forms")]
    public class HeadTests
    {
        sealed class TestLauncher : LauncherActivity
        {
            public Task Wait() => WaitForegroundService();
        }

        [Fact]
        public void Launcher_waits_for_the_restoration_to_end_before_it_goes_on()
        {
            ForegroundService.IsRestoring = true;
            try
            {
                var wait = new TestLauncher().Wait();
                wait.Start();

                Assert.False(wait.Wait(300));

                ForegroundService.IsRestoring = false;
                Assert.True(wait.Wait(2000));
            }
            finally
            {
                ForegroundService.IsRestoring = false;
            }
        }

        /// <summary>Keeps the NFC listener the application registers, so its start callback can be run.</summary>
        sealed class RecordingDesfireManager : IAuthV2DesfireManager
        {
            public Action<HceTransactionInfo> OnStart;

            public void init(object application) { }
            public void setHceDesfireData(IList<string> jsonStr) { }
            public void setBleDesfireDataGetter(Func<long, BleDESFireDataWrapper> getter) { }
            public void setNfcListener(Action<HceTransactionInfo> onStart, Action<HceTransactionInfo> onSuccess, Action<HceTransactionInfo> onFailed) => OnStart = onStart;
            public void addHceEvent(NfcOpenDoor onStart, NfcOpenDoor onEnd) { }
            public void removeHceEvent(NfcOpenDoor onStart, NfcOpenDoor onEnd) { }
            public void onNfcSystemSettingChanged(Action<bool> enabled) { }
            public bool isNfcEnabled() => false;
        }

        [Theory]
        [InlineData(APP_KILL_REASON.BY_USER, RestorationService.APP_START_BY_HCE.BY_HCE)]
        [InlineData(APP_KILL_REASON.BY_OS, RestorationService.APP_START_BY_HCE.NONE)]
        [InlineData(APP_KILL_REASON.BY_APP, RestorationService.APP_START_BY_HCE.NONE)]
        public void Nfc_tap_restarts_the_service_only_after_the_user_killed_the_app(APP_KILL_REASON lastKill, RestorationService.APP_START_BY_HCE expected)
        {
            Forms.Init(new Android.App.Activity(), null);
            com.cyrodor.wallet.authV2.Droid.Services.Assembly.Init();
            var registered = DependencyService.Get<IAuthV2DesfireManager>();
            var manager = new RecordingDesfireManager();
            DependencyService.RegisterSingleton<IAuthV2DesfireManager>(manager);
            try
            {
                var application = new MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
                application.OnCreate();
                DroidUtils.SaveHceSessionInfo(RestorationService.APP_START_BY_HCE.NONE, application);
                DroidUtils.SaveSessionInfo(lastKill, application);

                manager.OnStart(null);

                Assert.Equal(expected, DroidUtils.GetLastHceSessionInfo(application).hceSession);
            }
            finally
            {
                DependencyService.RegisterSingleton(registered);
            }
        }

        [Fact]
        public void Start_registers_the_services_the_main_activity_resolves()
        {
            var application = new MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.OnCreate();

            Assert.IsType<PermissionDroid>(DependencyService.Get<Platform.IPermissionService>());
            Assert.IsType<ShareAppServiceDroid>(DependencyService.Get<Platform.IPlatformService>());
            Assert.IsType<NotificationDroid>(DependencyService.Get<Platform.IRemoteNotificationService>());
        }

        [Fact]
        public void A_notification_pushed_while_no_activity_is_current_opens_the_launcher_when_tapped()
        {
            Forms.Init(new Android.App.Activity(), null);
            var application = new MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            var current = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = null;
            try
            {
                new NotificationDroid().Push("Door", "was left open");
            }
            finally
            {
                Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = current;
            }

            var notifications = (Android.App.NotificationManager)application.GetSystemService(Context.NotificationService);
            var posted = Assert.Single(notifications.ActiveNotifications.Values, n => n.Text == "was left open");
            Assert.Equal(typeof(LauncherActivity).FullName, posted.ContentIntent.Intent.Component.ClassName);
        }

        [Theory]
        [InlineData(Platform.PermissionType.Camera, Platform.PermissionResult.Granted)]
        [InlineData(Platform.PermissionType.Location, Platform.PermissionResult.Granted)]
        [InlineData(Platform.PermissionType.Phone, Platform.PermissionResult.Denied)]
        [InlineData(Platform.PermissionType.Nfc, Platform.PermissionResult.Granted)]
        public void Permission_is_denied_when_the_manifest_asks_for_none_of_its_names(Platform.PermissionType permission, Platform.PermissionResult expected)
        {
            Forms.Init(new Android.App.Activity(), null);

            Assert.Equal(expected, new PermissionDroid().CheckStatus(permission));
        }

        sealed class LinkActivity : MainActivity
        {
            public void Open(string url) => OnNewIntent(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
        }

        [Theory]
        [InlineData("cyrodoraccess://open?active=a1", LinkType.Active, "a1")]
        [InlineData("cyrodoraccess://open?changePass=c1", LinkType.ResetPassword, "c1")]
        [InlineData("cyrodoraccess://open?invite=i1", LinkType.Invite, "i1")]
        [InlineData("cyrodoraccess://open?login=l1", LinkType.Login, "l1")]
        [InlineData("cyrodoraccess://open?otplogin=o1", LinkType.OtpLogin, "o1")]
        [InlineData("http://cyrodoraccess/open?login=l1&invite=i1", LinkType.Invite, "i1")]
        public void Deep_link_is_routed_to_its_link_type_the_first_kind_winning(string url, LinkType type, string data)
        {
            var links = Platform.ManagerRegistry.Authentication;
            links.ResetOpenUrlData();
            links.LastDeepLinkData = data;

            new LinkActivity().Open(url);

            Assert.Equal(type, links.OpenFromUrlType);
            Assert.Equal(data, links.OpenFromUrlData);
            // The last processed link is cleared, so the new one is not taken as being processed.
            Assert.False(links.IsDeepLinkProcessing());
        }

        [Fact]
        public void Deep_link_without_data_stores_no_link()
        {
            var links = Platform.ManagerRegistry.Authentication;
            links.ResetOpenUrlData();

            new LinkActivity().Open("cyrodoraccess://open?host=h&demo=true");

            Assert.Equal("h", links.OpenFromUrlHost);
            Assert.True(links.OpenFromUrlDemoMode);
            Assert.Equal(LinkType.None, links.OpenFromUrlType);
            Assert.False(links.ExistedLinkData());
        }
    }
}
