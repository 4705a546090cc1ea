/*
 * Concrete launcher that opens MainActivity in portrait. It also holds the launch until the
 * foreground service has finished restoring.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using System.Threading.Tasks;
using com.cyrodor.Access.Droid.Services;

namespace com.cyrodor.Access.Droid
{
    [Activity(Theme = "@style/cyroDor", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class LauncherActivity : BaseLauncherActivity
    {
        protected override Type TypeOfMainActivity()
        {
            return typeof(MainActivity);
        }

        /// <summary>
        /// Launcher wait till background thread finish execution
        /// issue 56962
        /// </summary>
        protected override Task WaitForegroundService()
        {
            // Left unstarted for StartMainActivity to start. It polls
            // ForegroundService.IsRestoring every 100 ms on a pool thread, and the main activity
            // opens only after the flag turns false.
            return new Task(() =>
            {

                while (Services.ForegroundService.IsRestoring)
                {
                    Task.Delay(100).Wait();
                }
            });
        }

    }
}
