using System;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The current time in the form the models compare their server dates with: the server sends
    /// epoch milliseconds, read as UTC (DateTimes.FromJavaTicks).
    /// </summary>
    public static class DateTUtils
    {
        public static DateTime CurrentTimeStampDate()
        {
            return DateTime.UtcNow;
        }
    }
}
