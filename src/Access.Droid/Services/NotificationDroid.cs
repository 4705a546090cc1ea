/*
 * Shows local notifications and manages the Firebase Messaging token. Push packages optional
 * BaseNotify data into intent extras, builds a notification that reopens the app, and posts it
 * under a random id. Registration fetches the Firebase token into Configuration's DeviceToken,
 * retrying after failures while a static counter stays below five. Unregister and refresh run
 * through the primary credentials' RunnerHelper and only touch the token when ConnectivityChecker
 * reports internet; refresh deletes the token and then registers again.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Extensions;
using Android.Graphics;
using Android.OS;
using AndroidX.Core.App;
using Firebase.Messaging;
using Plugin.CurrentActivity;
using App.Platform;
using AccessUtilities;
using com.cyrodor.Access.Models;
using Platform;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.Services
{
    public class NotificationDroid : NotificationServiceBase
    {
        /// <summary>
        /// Replaced on each UnRegisterRemoteNotification call and completed with true once token
        /// deletion has been issued.
        /// </summary>
        private static TaskCompletionSource<bool> iUnRegisterFinisdedTask;
        /// <summary>
        /// Retry count shared by all registration attempts in the process; nothing here resets it,
        /// so at most five retries happen in total.
        /// </summary>
        private static int registerRemoteNotificationCounter = 0;
        private const string TAG = "NotificationDroid";
        
        public override void Push(string title, string message, BaseNotify data = null, int delayTime = 0, bool sound = true, bool vibrates = true)
        {
            // Falls back to the application context when no activity is current.
            Context context = CrossCurrentActivity.Current.Activity;
            if (context == null)
            {
                Log.Privacy("NotificationDroid - DoRegisterRemoteNotification()", $"Activity Context is null => use Application Context");
                context = Application.Context;
            }

            Bundle bundle = new Bundle();
            // add extra data from server push
            if (data != null)
            {
                // TYPE and DATA extras carry the serialized notification so the opened activity
                // can read it.
                bundle.PutString("TYPE", NotificationSerializer.GetNotificationType(data));
                bundle.PutString("DATA", NotificationSerializer.GetNotificationData(data));
            }
            
            // Opens the current activity class again, or the launch activity when no activity is current.
            // ClearTop brings the existing instance to the front instead of stacking a new one.
            Intent intent = context is Activity
                ? new Intent(context, context.GetType())
                : context.PackageManager.GetLaunchIntentForPackage(context.PackageName);
            intent.SetFlags(ActivityFlags.ClearTop);
            intent.PutExtras(bundle);

            PendingIntent pendingIntent = PendingIntent.GetActivity(context, 0, intent,
                Utils.Utils.getPendingIntentFlag());

            // Auto-cancel removes the notification when tapped; SetWhen shifts the displayed time
            // by delayTime milliseconds.
            NotificationCompat.Builder notificationBuilder = new NotificationCompat.Builder(context)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent)
                .SetContentText(message)
                .SetContentTitle(title)
                .SetPriority((int)NotificationPriority.High)
                .SetChannelId("CYRODOR_NOTIFICATION_CHANNEL")
                .SetWhen(Java.Lang.JavaSystem.CurrentTimeMillis() + delayTime)
                .SetSmallIcon(Resource.Mipmap.ic_launcher);

            // this will turn off all settings of the notification builder
            if (sound & vibrates)
                notificationBuilder.SetDefaults((int)NotificationDefaults.Vibrate |
                                                (int)NotificationDefaults.Sound);
            else if (sound)
                notificationBuilder.SetDefaults((int)NotificationDefaults.Sound);
            else if (vibrates)
                notificationBuilder.SetDefaults((int)NotificationDefaults.Vibrate);
            else
                notificationBuilder.SetDefaults((int)NotificationDefaults.Lights);

            // setting notification time
            delayTime *= 1000;
            if (delayTime <= 0)
            {
                delayTime = 100;
            }

            var notificationManager = Utils.Utils.CreateNotificationChannel(context, false);
            // A random id means each push adds a separate notification instead of replacing an
            // earlier one.
            notificationManager.Notify(new Random().Next(Int32.MaxValue), notificationBuilder.Build());
        }

        /// <summary>
        /// Runs inside TaskRunner.RunAndSuppressError; on any exception it waits one second and
        /// calls itself again while the counter is below five.
        /// </summary>
        public static async Task DoRegisterRemoteNotification()
		{
			TaskRunner.RunAndSuppressError(async () =>
			{
                try
                {
                    Firebase.Messaging.FirebaseMessaging.Instance.AutoInitEnabled = true;
                    // GetToken returns a Java task; AwaitAsync turns it into an awaitable .NET
                    // task.
                    var tokenTask = await Firebase.Messaging.FirebaseMessaging.Instance.GetToken().AwaitAsync();
                    Configuration.Get().DeviceToken = tokenTask.ToString();
                    Configuration.Get().DeviceToken = tokenTask.ToString();
                    Log.Debug(TAG, "Firebase registration id received");

                    Log.Privacy("NotificationDroid - DoRegisterRemoteNotification()", $"Register successfully - on {DateTime.Now}");
                }
                catch (System.Exception)
                {
                    await Task.Delay(1000);
                    if (registerRemoteNotificationCounter < 5)
                    {
                        registerRemoteNotificationCounter++;
                        await DoRegisterRemoteNotification();
                    }
                }
            });
        }

        public override void RegisterRemoteNotification()
        {
            // Not awaited, so registration continues in the background after this call returns.
            DoRegisterRemoteNotification();
        }

        public override void UnRegisterRemoteNotification()
        {
            // If the internet check fails, this task source is never completed.
            iUnRegisterFinisdedTask = new TaskCompletionSource<bool>();
            SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(async () =>
            {
                if (await ConnectivityChecker.CheckInternetAlive())
                {
                    Firebase.Messaging.FirebaseMessaging.Instance.DeleteToken();
                    iUnRegisterFinisdedTask.TrySetResult(true);
                }
            });
        }

        /// <summary>
        /// Deletes the current token, waits one second, then registers so a new token is fetched
        /// and stored.
        /// </summary>
        private static void doRefreshRemoteNotification()
        {
            SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(async () =>
            {
                bool isInternetAvailable = await ConnectivityChecker.CheckInternetAlive();
                if (isInternetAvailable)
                {
                    // delete firebase token
                    await Firebase.Messaging.FirebaseMessaging.Instance.DeleteToken();

                    // register remote notification
                    await Task.Delay(1000);
                    await DoRegisterRemoteNotification();

                    Log.Debug(TAG, $"{nameof(doRefreshRemoteNotification)}() - done");
                }
            });
        }

        public override void RefreshRemoteNotification()
        {
            doRefreshRemoteNotification();
        }
    }
}
