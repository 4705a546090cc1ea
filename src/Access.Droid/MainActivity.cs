/*
 * Android activity built on BaseMainActivity that fills in the base class's overridable steps with
 * platform pieces. XFInit runs the base Forms setup, then initializes maps and schedules a wakeup
 * alarm. registerReceivers and unRegisterReceivers handle a boot-completed receiver and a
 * Bluetooth state receiver. The foreground service is started through a shared helper and stopped
 * by sending it an intent. The Bluetooth receiver is created once in the constructor and reused
 * for both registering and unregistering.
 */
using System;
using Acr.UserDialogs;
using Android;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using com.cyrodor.Access.Droid.Utils;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils;
using Cyteno.Core.Services;
using com.cyrodor.Access.Droid.Services;
using static com.cyrodor.Access.Droid.Utils.Utils;
using com.cyrodor.Access.Utils;
using System.Timers;
using Timer = System.Timers.Timer;
using Xamarin.Forms;
using Permission = Android.Content.PM.Permission;
using Android.Content.PM;
using Android.Bluetooth.LE;
using Cyteno.Core.Android.Services;

namespace com.cyrodor.Access.Droid
{
    /// <summary>
    /// Four reasons; NONE is value zero, so an unset field of this type reads as NONE.
    /// </summary>
    public enum APP_KILL_REASON
    {
        NONE,
        BY_OS,
        BY_USER,
        BY_APP
    }

    /// <summary>
    /// Opens this activity for http links to host cyrodoraccess and for cyrodoraccess: links.
    /// With AutoVerify false, Android does not verify the http host, so other apps may also offer
    /// to handle these links.
    /// </summary>
    [Activity(Theme = "@style/MainTheme")]
    [IntentFilter(new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "http",
        DataHost = "cyrodoraccess",
        AutoVerify = false)]
    [IntentFilter(new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "cyrodoraccess",
        DataHost = "",
        AutoVerify = false)]
    public class MainActivity : BaseMainActivity
    {
        // Created and registered in registerReceivers for the boot-completed broadcast.
        BroadcastReceiver iBootReceiver;
        // Built once in the constructor, so registerReceivers and unRegisterReceivers hand Android
        // the same instance, which unregistering requires.
        BluetoothReceiver iBluetoothReceiver;

        protected override void InitializeForegroundServiceRestoration()
        {
            StartService(new Intent(this, typeof(RestorationService)));
        }
        protected override void XFInit(Bundle bundle)
        {
            // Base Forms setup runs first, then maps are initialized with the same activity and
            // bundle.
            base.XFInit(bundle);
            Xamarin.FormsMaps.Init(this, bundle);
            // Passes 5 * 60 = 300 to the alarm helper.
            Utils.Utils.setupAlarmForWakeup(this, 5 * 60);
        }
        protected override void registerReceivers()
        {
            iBootReceiver = new WalletBootReceiver();
            IntentFilter filter = new IntentFilter(Intent.ActionBootCompleted);
            RegisterReceiver(iBootReceiver, filter);
            base.registerReceivers();
            // Listens only for Bluetooth adapter state changes, such as the adapter being turned
            // on or off.
            IntentFilter iFilter = new IntentFilter(BluetoothAdapter.ActionStateChanged);
            RegisterReceiver(iBluetoothReceiver, iFilter);
        }
        public MainActivity()
        {
            iBluetoothReceiver = new BluetoothReceiver();
        }

        protected override void unRegisterReceivers()
        {
            base.unRegisterReceivers();
            UnregisterReceiver(iBluetoothReceiver);
        }
        protected override void RequestBluetooth()
        {
        }
        protected override void StartForegroundService()
        {
            Utils.Utils.StartForegroundService(this);
        }

        protected override void StopForegroundService()
        {
            // Instead of calling StopService, delivers an intent with action STOP_FROM_MAIN to
            // ForegroundService and leaves the reaction to the service's intent handling.
            StartService(new Intent(this, typeof(Services.ForegroundService)).SetAction("STOP_FROM_MAIN"));
        }
        private void checkBluetoothAdapter()
        {
            try
            {
                // Reading the name serves only to raise a SecurityException when Bluetooth access
                // is denied; the value is discarded.
                var tmp = BluetoothAdapter.DefaultAdapter.Name;
            }
            catch (Java.Lang.SecurityException e)
            {
                Log.Exception("MainActivity", "Try access to Bluetooth adapter with excepion", e);
                // On that denial, screen tracking is forced into its inactive state by passing
                // true.
                ScreenStateTracker.ForceChangeScreenInactives(true);
            }
        }
    }
}
