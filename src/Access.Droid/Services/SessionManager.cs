using System;

namespace com.cyrodor.Access.Droid.Services
{
    /// <summary>
    /// Whether the app is in the foreground or background, and the app lock's last active time.
    /// </summary>
    public class SessionManager
    {
        static readonly SessionManager instance = new SessionManager();

        readonly AppLock iAppLock = new AppLock();

        public static bool IsInForeground { get; private set; }

        public static bool IsInBackground { get; private set; }

        public static SessionManager GetInstance()
        {
            return instance;
        }

        public static void SetInForeground(bool value)
        {
            IsInForeground = value;
        }

        public static void SetInBackground(bool value)
        {
            IsInBackground = value;
        }

        public AppLock GetAppLock()
        {
            return iAppLock;
        }
    }

    /// <summary>
    /// The time the app was last active, from which the lock timeout is counted.
    /// </summary>
    public class AppLock
    {
        public DateTime LastActiveTime { get; private set; }

        public void SetLastActiveTime(DateTime time)
        {
            LastActiveTime = time;
        }
    }
}
