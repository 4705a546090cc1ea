/*
 * Static helpers for the Android app. They store and read the last kill reason and HCE start
 * reason in default shared preferences, schedule the wake-up alarm that re-enters the boot
 * receiver, start the foreground service, create notification channels and turn images into base64
 * data URIs. The boot receiver and setupAlarmForWakeup both read the reasons saved by
 * SaveSessionInfo and SaveHceSessionInfo. So those saved values decide whether the service
 * restarts after a boot and whether the wake-up alarm is armed again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Gms.Common;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cyteno.Core.Services;
using Cyteno.Core.Android;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.BL.Managers;
using AccessControl;
using AccessUtilities;

namespace com.cyrodor.Access.Droid.Utils
{
    public static partial class Utils
    {
        public const long FIRST_WAKEUP_INTERVAL_IN_SECONDS = 2L;
        /// <summary>
        /// Five minutes, or 300 s; each time the boot receiver runs it arms the next alarm with
        /// this interval.
        /// </summary>
        public const long WAKEUP_INTERVAL_IN_SECONDS = 5 * 60L;
        public const int BLUETOOTH = 301;

        /// <summary>
        /// Prefix that turns base64 JPEG bytes into a data URI.
        /// </summary>
        private const string BASE64_JPEG_SCHEME = "data:image/jpeg;base64,";
        private const string TAG = "[com.cyrodor.Access.Droid.Utils.Utils]";
        /// <summary>
        /// Action set on the alarm's intent; WalletBootReceiver also lists this action in its
        /// intent filter.
        /// </summary>
        private const string WAKE_UP_ACTION = "com.cyrodor.access.action.WakeUp";
        /// <summary>
        /// Preference keys for the two stored reasons; renaming a key loses values saved under the
        /// old name.
        /// </summary>
        private const string APP_KILL_REASON_KEY = "app_kill_reason";
        private const string APP_WAKE_UP_HCE_KEY = "app_hce_reason";

        /// <summary>
        /// Channels are created only when missing, so an existing channel with one of these IDs
        /// keeps its settings.
        /// </summary>
        public const string NOTIFICATION_CHANNEL_ID = "CYRODOR_NOTIFICATION_CHANNEL";
        public const string FOREGROUND_NOTIFICATION_CHANNEL_ID = "CYRODOR_FOREGROUND_NOTIFICATION_CHANNEL";

        public static void CleanUpService(Context context)
        {
            global::Platform.ManagerRegistry.Authentication.ResetOpenUrlData();
            if (LeashingManager.isSupportBleAuthMode())
            {
                global::Platform.NotificationManager.Push(string.Empty,
                    TranslationData.NOTIFY_APP_KILLED);
            }

            // The BLE power-off runs unawaited on the thread pool, so this method returns before
            // it finishes, and its exceptions are not observed here.
            _ = System.Threading.Tasks.Task.Run(async () =>
            {
                await AppManager.GetInstance().BlePowerOff();
            });
            AccessManager2.GetInstance().TryShutdownBeacon();

            // Sent through LocalBroadcastManager, so only receivers registered with it in this
            // process receive it.
            var restorationIntent = new Intent("com.cyrodor.ManualAppSwipedOutReceiver");
            restorationIntent.SetPackage(Cyteno.Core.Services.Device.Info.AppPackageName);
            AndroidX.LocalBroadcastManager.Content.LocalBroadcastManager.GetInstance(context).SendBroadcast(restorationIntent);
        }
        
        public static void setupAlarmForWakeup(Context context, long timeInSeconds)
        {
            // A null context, or one with no application context, schedules nothing.
            var appContext = context?.ApplicationContext;
            if (appContext != null)
            {
                var lastSessionInfo = Utils.GetLastSessionInfo(appContext);
                var killReason = lastSessionInfo.killReason;

                var hceSessionInfo = Utils.GetLastHceSessionInfo(appContext);
                var hceSessionInfoReason = hceSessionInfo.hceSession;

                // The alarm is skipped only when the kill reason is BY_USER and the HCE reason is
                // NONE; either condition alone still schedules it. For example, BY_USER with any
                // other HCE reason still arms the alarm.
                if (killReason == APP_KILL_REASON.BY_USER && hceSessionInfoReason == RestorationService.APP_START_BY_HCE.NONE)
                {
                    return;
                }

                var alarmManager = (AlarmManager)appContext.GetSystemService(Context.AlarmService);
                var wakeupIntent = new Intent(appContext, typeof(Services.WalletBootReceiver)).SetAction(WAKE_UP_ACTION);
                // Request code 0 with UpdateCurrent reuses one pending intent, so each new alarm
                // replaces the previous one instead of adding another.
                var pendingIntent = PendingIntent.GetBroadcast(appContext, 0, wakeupIntent, getPendingIntentFlag());
                // The trigger time is wall-clock milliseconds under RtcWakeup, calculated as now
                // plus seconds × 1000; for example, 300 s gives now + 300000 ms. Set allows the
                // system to deliver the alarm inexactly.
                alarmManager.Set(AlarmType.RtcWakeup, Java.Lang.JavaSystem.CurrentTimeMillis() + timeInSeconds * 1000, pendingIntent);
            }
        }

        public static string GetBase64Data(Bitmap bitmap)
        {
            // Null bytes give an empty string instead of a bare prefix.
            var imageBits = Cyteno.Core.Android.Utils.Utils.GetBytes(bitmap);
            if (imageBits != null)
            {
                return BASE64_JPEG_SCHEME + Base64.EncodeToString(imageBits, Base64Flags.Default);
            }
            return string.Empty;
        }

        public static string GetBase64Data(Android.Net.Uri url)
        {
            // Any failure while reading or decoding the URI is logged and returned as an empty
            // string.
            try {
                return GetBase64Data(GetBitmap(CytenoActivity.GetContext().ContentResolver, url));
            }
            catch (Exception e)
            {
                Android.Util.Log.Debug(TAG, "GetBase64Data Exception : " + e.Message + " Stack trace : " + e.StackTrace);
            }
            return string.Empty;
        }

        public static Bitmap GetBitmap(ContentResolver resolver, Android.Net.Uri data)
        {
            // ImageDecoder exists from API 28, so older versions fall back to MediaStore.
            if ((int)Build.VERSION.SdkInt < 28)
            {
                return MediaStore.Images.Media.GetBitmap(resolver, data);
            }
            else
            {
                return ImageDecoder.DecodeBitmap(ImageDecoder.CreateSource(resolver, data));
            }
        }

        public static int GetDefaultImage(BuildingAccessType type)
        {
            // Any type not matched below falls back to the algorand drawable.
            int id = Resource.Drawable.algorand;
            if (type == BuildingAccessType.CYVEVEX)
                id = Resource.Drawable.cyvevex;
            else if (type == BuildingAccessType.MULTI_GYM)
                id = Resource.Drawable.multi_gym;
            else if (type == BuildingAccessType.GARBEZA_GYM)
                id = Resource.Drawable.garbeza_gym;
            return id;
        }

        /// <summary>
        /// The bottom of the element on its page, in dp: its height plus the Y of the element and
        /// of each parent.
        /// </summary>
        public static double getOffset(Xamarin.Forms.VisualElement element)
        {
            // Starting from the height makes the sum the bottom edge. For example, height 40 at Y
            // 100 inside a parent at Y 20 inside one at Y 0 gives 160. The loop stops at the first
            // parent that is not a VisualElement.
            double offset = element.Height;
            for (var current = element; current != null; current = current.Parent as Xamarin.Forms.VisualElement)
            {
                offset += current.Y;
            }
            return offset;
        }

        public static int GetPixelFromDP(int dp)
        {
            // Scales by the current display density; for example, 16 dp at density 2.0 gives 32
            // px, and the cast drops any fraction.
            return (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, CytenoActivity.GetContext().Resources.DisplayMetrics);
        }

        public static (bool, string) RequestBluetooth()
        {
            return Cyteno.Core.Android.Utils.Utils.RequestBluetooth();
        }

        public static SessionInfo GetLastSessionInfo(Context context)
        {
            var info = new SessionInfo();
            var sharedPreferences = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context);
            // With no stored value the reason defaults to BY_APP, so a fresh install is not
            // treated as BY_USER and the boot receiver starts the service.
            info.killReason = (APP_KILL_REASON)sharedPreferences.GetInt(APP_KILL_REASON_KEY, (int)APP_KILL_REASON.BY_APP);
            return info;
        }

        public static void SaveSessionInfo(APP_KILL_REASON reason, Context context)
        {
            var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).Edit();
            editor.PutInt(APP_KILL_REASON_KEY, (int)reason);
            // Apply writes to disk asynchronously, but the in-memory preferences update at once,
            // so a later read in this process sees the new value.
            editor.Apply();
        }

        public static bool IsPlayServicesAvailable(Context context)
        {
            // Any result other than Success, such as an update being required, counts as
            // unavailable.
            return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context) == ConnectionResult.Success;
        }

        public static NotificationManager CreateNotificationChannel(Android.Content.Context context, bool forForeground = false)
        {
            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            // Channels exist only on Android O and later; on older versions the manager is
            // returned without creating anything.
            if ((int)Build.VERSION.SdkInt >= Build.VERSION_CODES.O)
            {
                if (forForeground)
                {
                    var notificationChannel = notificationManager.GetNotificationChannel(FOREGROUND_NOTIFICATION_CHANNEL_ID);
                    if (notificationChannel == null)
                    {
                        // The foreground channel uses Min importance to keep its always-present
                        // notification quiet, and the general channel below uses High.
                        notificationChannel = new NotificationChannel(FOREGROUND_NOTIFICATION_CHANNEL_ID, "Cyrodor Foreground Notifications", NotificationImportance.Min)
                        {
                            Description = "Cyrodor Notifications for foreground service"
                        };
                        notificationChannel.SetShowBadge(false);
                        notificationManager.CreateNotificationChannel(notificationChannel);
                    }
                }
                else
                {
                    var notificationChannel = notificationManager.GetNotificationChannel(NOTIFICATION_CHANNEL_ID);
                    if (notificationChannel == null)
                    {
                        notificationChannel = new NotificationChannel(NOTIFICATION_CHANNEL_ID, "Cyrodor Notifications", NotificationImportance.High)
                        {
                            Description = "Cyrodor Notifications for open door service"
                        };
                        notificationChannel.SetShowBadge(false);
                        notificationManager.CreateNotificationChannel(notificationChannel);
                    }
                }
            }
            return notificationManager;
        }

        public static void RegisterRemoteNotification(Context context)
        {
            // Without Play Services, neither the channel nor the remote registration is set up.
            if (IsPlayServicesAvailable(context))
            {
                CreateNotificationChannel(context);
                Services.NotificationDroid.DoRegisterRemoteNotification();
            }
        }

        public static void StartForegroundService(Context context)
        {
            Intent serviceIntent = new Intent(context, typeof(Services.ForegroundService));
            serviceIntent.SetAction(Services.ForegroundService.START_FROM_MAIN);
            // StartForegroundService requires the service to call StartForeground soon afterwards,
            // and START_FROM_MAIN makes ForegroundService do that in ShowNotification.
            context.StartForegroundService(serviceIntent);
        }

        public static void StartBackgroundService(Context context)
        {
            // Sends the same start request as StartForegroundService, but from a thread-pool task,
            // so the caller does not wait and exceptions in the task go unobserved.
            _ = System.Threading.Tasks.Task.Run(() =>
            {
                Intent serviceIntent = new Intent(context, typeof(Services.ForegroundService));
                serviceIntent.SetAction(Services.ForegroundService.START_FROM_MAIN);
                context.StartForegroundService(serviceIntent);
            });
        }

        public static bool ClearGlideCache()
        {
            try
            {
                // Memory clearing goes through the primary credentials' RunnerHelper. Glide
                // requires ClearDiskCache off the main thread, so disk clearing runs in a separate
                // pool task.
                SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(() =>
                {
                    var glide = Android.Glide.Glide.Get(CytenoActivity.GetContext());
                    glide.ClearMemory();
                }, null);

                _ = System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        var glide = Android.Glide.Glide.Get(CytenoActivity.GetContext());
                        glide.ClearDiskCache();
                    }
                    catch (Exception e)
                    {
                        Cyteno.Core.Services.Log.Exception(TAG, "doClearCache, clear disk", e);
                    }
                }).ConfigureAwait(false);
                // True means only that memory clearing ran without throwing and the disk task was
                // started; disk failures are only logged.
                return true;
            }
            catch (Exception e)
            {
                Cyteno.Core.Services.Log.Exception(TAG, "doClearCache, clear the memory", e);
                return false;
            }
        }

        public static void SaveHceSessionInfo(RestorationService.APP_START_BY_HCE reason, Context context)
        {
            var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).Edit();
            editor.PutInt(APP_WAKE_UP_HCE_KEY, (int)reason);
            editor.Apply();
        }

        public static RestorationService.HceSessionInfo GetLastHceSessionInfo(Context context)
        {
            var info = new RestorationService.HceSessionInfo();
            var sharedPreferences = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context);
            // With no stored value the HCE reason defaults to NONE.
            info.hceSession = (RestorationService.APP_START_BY_HCE)sharedPreferences.GetInt(APP_WAKE_UP_HCE_KEY, (int)RestorationService.APP_START_BY_HCE.NONE);
            return info;
        }

        public static PendingIntentFlags getPendingIntentFlag()
        {
            PendingIntentFlags pendingIntentFlags; 
            // Android S and later require mutability to be stated, so Immutable is added;
            // UpdateCurrent lets a reused pending intent take new extras.
            if ((int)Build.VERSION.SdkInt >= Build.VERSION_CODES.S )
            {
                pendingIntentFlags = PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent;
            }
            else
            {
                pendingIntentFlags = PendingIntentFlags.UpdateCurrent;
            }

            return pendingIntentFlags;
        }
    }
}
