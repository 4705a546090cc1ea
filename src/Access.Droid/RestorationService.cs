/*
 * Sticky service that stores APP_KILL_REASON.BY_OS every time it is started. Because it is sticky,
 * the system recreates it after killing the process. OnCreate then reads the BY_OS written by the
 * previous start and launches the background service. SessionInfo and HceSessionInfo are the saved
 * shapes of the kill reason and of the HCE start flag.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Plugin.CurrentActivity;
using System;
using static com.cyrodor.Access.Droid.MainApplication;

namespace com.cyrodor.Access.Droid
{
    public class SessionInfo
    {
        public APP_KILL_REASON killReason { get; set; }
    }

    [Service]
    public class RestorationService : Service
    {
        
        public enum APP_START_BY_HCE
        {
            NONE,
            BY_HCE
        }
      
        public class HceSessionInfo
        {
            public APP_START_BY_HCE hceSession { get; set; }
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            Droid.Utils.Utils.SaveSessionInfo(APP_KILL_REASON.BY_OS, this);
            // Sticky asks the system to recreate the service after it kills the process; that
            // recreation reaches OnCreate.
            return StartCommandResult.Sticky;
        }

        public override void OnCreate()
        {

            // The secure storage implementation is installed before the last session info is read.
            Services.SecureStorageImpl.Implement();

            var sessionInfo = Droid.Utils.Utils.GetLastSessionInfo(this);
            if (sessionInfo.killReason == APP_KILL_REASON.BY_OS)
            {

                try
                {
                    System.Console.WriteLine("AndroidRestoration: start Background service");
                    Droid.Utils.Utils.StartBackgroundService(this);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("AndroidRestoration: start Background service exception: " + ex.StackTrace);
                }
            }
            base.OnCreate();
        }

        public override Android.OS.IBinder OnBind(Intent intent)
        {
            // Returns null, so clients cannot bind to this service.
            return null;
        }

        public override void OnTaskRemoved(Intent rootIntent)
        {
            System.Console.WriteLine("AndroidRestoration: Background service removed by user");

            // On API 22 and below, the service cleans up when the user removes the task.
            if ((int)Android.OS.Build.VERSION.SdkInt <= 22)
            {
                Droid.Utils.Utils.CleanUpService(this);
            }

            base.OnTaskRemoved(rootIntent);
        }
    }
}
