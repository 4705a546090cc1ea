using System.Diagnostics;

namespace App.Security
{
    /// <summary>
    /// The debug texts of the App's LockScreenApp.cs: the log levels its structured messages carry
    /// ("x|Info|Sync:done"), their separators, and the messages it logs. Start marks the time from which
    /// DoneElapsedTime measures.
    /// </summary>
    public static class DebugCreateString
    {
        private static readonly Stopwatch s_stopwatch = new Stopwatch();

        public const string LEVEL_TRACE = "Trace";
        public const string LEVEL_DEBUG = "Debug";
        public const string LEVEL_INFO = "Info";
        public const string LEVEL_WARNING = "Warning";
        public const string LEVEL_ERROR = "Error";

        public const string TAG_SEPARATOR = ".";
        public const string TAG_SUFFIX = ".Log";
        public const string MESSAGE_SEPARATOR = ":";

        public const string THREAD_MESSAGE_FORMAT = "[{0}] {1}";
        public const string ERROR_DETAIL_FORMAT = "Error detail: {0}";

        public const string CURRENT_PAGE_ERROR = "The current popup page could not be read";
        public const string STOP_LOCATION_UPDATE = "Stop location updates";
        public const string ALARM_STATE = "Alarm state";
        public const string RESENDING = " resending access reports";
        public const string LOAD_DESFIRE_DATA_ERROR = "The card data could not be loaded";

        /// <summary>
        /// WalletLoginPage's first parameter is the address it shows filled in: empty, so the sign-in
        /// starts blank.
        /// </summary>
        public const string LOGIN_PAGE_TITLE = "";

        public static string Start()
        {
            s_stopwatch.Restart();
            return "Start";
        }

        public static string DoneElapsedTime()
        {
            return string.Format("Done in {0} ms", s_stopwatch.ElapsedMilliseconds);
        }
    }
}
