/*
 * Runs a started Android service that other components drive with intent actions. The start action
 * shows an ongoing notification and moves the service to the foreground as a connected-device
 * service, and the notification's own action stops it. OnCreate finds the app's main activity type
 * by reflection so that tapping the notification can open it. Removing the app's task registers a
 * Bluetooth state receiver, which OnDestroy unregisters. Start commands return Sticky, so the
 * system may recreate the service after killing it.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using AndroidX.Core.App;
using com.cyrodor.Access.Droid.Utils;
using Cyteno.Core.Android.Services;
using Cyteno.Core.Services;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.Access.Droid.Services
{
    /// <summary>
    /// The service type declared here matches the type that StartForeground passes on Android Q and
    /// later.
    /// </summary>
    [Service(ForegroundServiceType = Android.Content.PM.ForegroundService.TypeConnectedDevice)]
    public class ForegroundService : Service
    {
        /// <summary>
        /// Intent actions read by OnStartCommand: Utils sends START_FROM_MAIN, and the
        /// notification's stop action sends STOP_WHOLE_SERVICE.
        /// </summary>
        public const string START_FROM_MAIN = "START_FROM_MAIN";
        public const string STOP_FROM_MAIN = "STOP_FROM_MAIN";
        public const string STOP_WHOLE_SERVICE = "STOP_WHOLE_SERVICE";

        /// <summary>
        /// Every StartForeground call uses this ID, so a repeated start updates the one foreground
        /// notification instead of adding another.
        /// </summary>
        public const int SERVICE_RUNNING_NOTIFICATION_ID = 10000;
        private const string TAG = "ForegroundService";

        public static bool IsRestoring { get; set; }

        private TaskCompletionSource<bool> startingServiceTask;
        private Type mainActivityType;
        BluetoothReceiver iBluetoothReceiver;

        public override void OnCreate()
        {
            base.OnCreate();
            SecureStorageImpl.Implement();
            // Single throws unless exactly one type in this assembly has BaseMainActivity as its
            // direct base type, so OnCreate fails if there are none or two.
            mainActivityType = GetType().Assembly.GetTypes().Single(s => s.BaseType == typeof(BaseMainActivity));
            startingServiceTask = new TaskCompletionSource<bool>();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Unregisters only if OnTaskRemoved registered a receiver, and clearing the field
            // prevents a second unregister.
            if (iBluetoothReceiver != null)
            {
                UnregisterReceiver(iBluetoothReceiver);
                iBluetoothReceiver = null;
            }
        }

        public override void OnTaskRemoved(Intent rootIntent)
        {
            base.OnTaskRemoved(rootIntent);
            // From the moment the user removes the task, listens for Bluetooth adapter state
            // changes until OnDestroy.
            iBluetoothReceiver = new BluetoothReceiver();
            var intentFilter = new IntentFilter(Android.Bluetooth.BluetoothAdapter.ActionStateChanged);
            RegisterReceiver(iBluetoothReceiver, intentFilter);
        }

        /// <summary>
        /// START_FROM_MAIN brings the service to the foreground with its notification;
        /// STOP_FROM_MAIN leaves the foreground; STOP_WHOLE_SERVICE, the notification's action,
        /// also stops the service.
        /// </summary>
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // A null intent, which a sticky restart delivers, or any other action falls through
            // and changes nothing.
            switch (intent?.Action)
            {
                case START_FROM_MAIN:
                    ShowNotification();
                    break;
                case STOP_FROM_MAIN:
                    // Passing true also removes the notification, but the service keeps running.
                    StopForeground(true);
                    break;
                case STOP_WHOLE_SERVICE:
                    StopForeground(true);
                    // After leaving the foreground, StopSelf ends the service, so OnDestroy runs
                    // and the Bluetooth receiver is released.
                    StopSelf();
                    break;
            }
            // Sticky asks the system to recreate the service after killing it and then to call
            // this method again with a null intent.
            return StartCommandResult.Sticky;
        }

        public override IBinder OnBind(Intent intent)
        {
            // This is a started service, not a bound service, so we just return null.
            return null;
        }

        private void ShowNotification()
        {
            System.Console.WriteLine("AndroidRestoration: show Notification every app go to background");

            // On Android O and later the channel must exist before the builder uses its ID, and
            // the helper creates it only when it is missing.
            Utils.Utils.CreateNotificationChannel(ApplicationContext, true);

            NotificationCompat.Builder builder = new NotificationCompat.Builder(ApplicationContext, Utils.Utils.FOREGROUND_NOTIFICATION_CHANNEL_ID);
            builder.SetContentTitle(Resources.GetString(Resource.String.foreground_notification_prompt));
            builder.SetContentText(Resources.GetString(Resource.String.foreground_notification_expl));
            builder.SetSmallIcon(Resource.Drawable.icon);
            builder.SetVisibility(NotificationCompat.VisibilityPublic);
            builder.SetContentIntent(BuildIntentToShowMainActivity());
            // An ongoing notification cannot be swiped away, so the stop action is how the user
            // ends the service.
            builder.SetOngoing(true);
            builder.AddAction(BuildStopServiceAction());
            Notification notification = builder.Build();

            // Android Q and later take the foreground type as an argument, and it must be a type
            // that the service attribute declares.
            if ((int)Build.VERSION.SdkInt >= Build.VERSION_CODES.Q)
            {
                this.StartForeground(SERVICE_RUNNING_NOTIFICATION_ID, notification,
                   Android.Content.PM.ForegroundService.TypeConnectedDevice);
            }
            else
            {
                this.StartForeground(SERVICE_RUNNING_NOTIFICATION_ID, notification);
            }
        }

        private NotificationCompat.Action BuildStopServiceAction()
        {
            // The intent targets this service's own runtime type, so the tap reaches
            // OnStartCommand as STOP_WHOLE_SERVICE.
            Intent stopIntent = new Intent(this, GetType());
            stopIntent.SetAction(STOP_WHOLE_SERVICE);
            // With request code 0 and UpdateCurrent, rebuilding the notification reuses and
            // updates a single pending intent.
            var stopPendingIntent = PendingIntent.GetService(this, 0, stopIntent, Utils.Utils.getPendingIntentFlag());
            var builder = new NotificationCompat.Action.Builder(Android.Resource.Drawable.IcMediaPause,
                GetText(Resource.String.restoration_notification_action), stopPendingIntent);
            return builder.Build();
        }

        private PendingIntent BuildIntentToShowMainActivity()
        {
            // Uses the activity type that OnCreate found, so a tap on the notification opens the
            // main activity.
            Intent notificationIntent = new Intent(this.ApplicationContext, mainActivityType);
            var pendingIntent = PendingIntent.GetActivity(this, 0, notificationIntent, Utils.Utils.getPendingIntentFlag());
            return pendingIntent;
        }
    }
}
