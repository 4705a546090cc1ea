namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// The times a reader is given to answer while its watchdog is kept up.
    /// </summary>
    public static class WatchDog
    {
        /// <summary>
        /// The answer time of a PIV discovery exchange: the reader's watchdog timeout
        /// (ReaderManager.WATCH_DOG_TIMEOUT).
        /// </summary>
        public const int ACCESS_REPORT_PERIOD_PIV_DISCOVERY_MS = ReaderManager.WATCH_DOG_TIMEOUT;
    }
}
