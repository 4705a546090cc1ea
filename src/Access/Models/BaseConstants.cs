namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Server defaults. Server durations are in milliseconds, so one second is 1000 of them.
    /// </summary>
    public static class BaseConstants
    {
        public const long SERVER_ONE_SECOND = 1000L;

        /// <summary>
        /// Guest access lasts one day (in seconds) unless the building system says otherwise.
        /// </summary>
        public const long SERVER_DEFAULT_GUEST_ACCESS_TTL = 24L * 60L * 60L;
    }
}
