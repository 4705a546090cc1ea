namespace App.Security
{
    /// <summary>
    /// The first-time flag of the notification handling (used by AccountLoader): while it is set,
    /// a notification that came in while the app was not running waits before its door command is
    /// issued. It lives for the process.
    /// </summary>
    public static class OfflineMode
    {
        private static bool s_isFirstTime;

        public static bool IsFirstTime()
        {
            return s_isFirstTime;
        }

        public static void SetFirstTime(bool isFirstTime)
        {
            s_isFirstTime = isFirstTime;
        }
    }
}
