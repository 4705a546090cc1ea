using System;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content;
using Android.Hardware;
using com.cyrodor.Access.Droid;
using com.cyrodor.wallet.authV2.binding.Droid.Additions;
using com.cyrodor.wallet.authV2.Droid.Services.Implementations;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The jobs of the App's LockScreenApp pieces (LockScreenApp*.cs) as the
    /// running app enters them: the app's start and its coming back (the card data for NFC) and a
    /// shake of the phone (shake to open).
    /// </summary>
    [Collection("Forms")]
    public class AppJobsSecurityTests
    {
        /// <summary>Another app's screen: while it is shown, this app is in the background.</summary>
        public sealed class OtherActivity : Android.App.Activity
        {
            public static OtherActivity Shown;

            protected override void OnCreate(Android.OS.Bundle savedInstanceState) => Shown = this;
        }

        /// <summary>
        /// The app as the phone starts it (MainApplication, then MainActivity, which loads the App),
        /// once the head has given the screen its size. It runs off the test's context, where the
        /// pages' async steps (the splash video, which never ends here) would be waited for.
        /// </summary>
        private static Task startApp()
        {
            var info = (Cyteno.Core.Services.DeviceInfoImpl)Cyteno.Core.Services.Device.Info;
            if (info.ScreenInformation == null)
                info.ScreenInformation = new Cyteno.Core.Services.ScreenInfoImpl().SetSize(new Size(400, 800));
            return Task.Run(() =>
            {
                var context = Android.App.Application.Context;
                context.StartActivity(new Intent(context, typeof(MainActivity)));
            });
        }

        private static void createApplication()
        {
            ConfigurationTests.StoreLeashingProbe();
            new MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer).OnCreate();
        }

        private static async Task until(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                await Task.Delay(50);
        }

        /// <summary>
        /// The card-data getter the SDK's card emulation holds (the binding's one service manager).
        /// </summary>
        private static object cardDataGetter()
        {
            var kit = (AuthDesfireServiceKit)typeof(AuthV2DesfireManagerDroid).GetField("kit", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return kit.Instance().DataGetter;
        }

        [Fact]
        public async Task TheCardDataIsHandedToTheCardEmulationAtTheStartAndEachTimeTheAppComesBack()
        {
            createApplication();
            var before = cardDataGetter();

            await startApp();
            await until(() => cardDataGetter() != before);
            var atStart = cardDataGetter();
            Assert.NotSame(before, atStart);

            var context = Android.App.Application.Context;
            context.StartActivity(new Intent(context, typeof(OtherActivity)));
            OtherActivity.Shown.Finish();

            await until(() => cardDataGetter() != atStart);
            Assert.NotSame(atStart, cardDataGetter());
            Assert.NotNull(cardDataGetter());
        }

        [Fact]
        public async Task AShakeWithNoReaderInRangeTellsTheUserThatNoReaderIsNear()
        {
            createApplication();
            // Shake to open is on (a stored setting).
            com.cyrodor.Access.Models.Configuration.Get().ShakeBackground = true;
            int before = Android.Widget.Toast.Shown.Count;
            try
            {
                await startApp();
                var sensors = (SensorManager)Android.App.Application.Context.GetSystemService(Context.SensorService);
                var sensor = sensors.GetDefaultSensor(SensorType.Accelerometer);
                var listener = Assert.Single(sensors.GetListeners(sensor));
                var strong = new SensorEvent(sensor, new[] { 0f, 0f, 2f * SensorManager.GravityEarth });

                // Two strong movements past the slop time make one shake.
                listener.OnSensorChanged(strong);
                await Task.Delay(600);
                listener.OnSensorChanged(strong);

                await until(() => Android.Widget.Toast.Shown.Count > before);
                var noReader = AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.BUILDING_ACCESS_NO_SENSOR);
                // The head's notificator shows the notice's title, then its text.
                var shown = Android.Widget.Toast.Shown;
                Assert.Equal(before + 1, shown.Count);
                Assert.StartsWith(noReader + "\n", shown[before]);
            }
            finally
            {
                com.cyrodor.Access.Models.Configuration.Get().ShakeBackground = false;
            }
        }
    }
}
