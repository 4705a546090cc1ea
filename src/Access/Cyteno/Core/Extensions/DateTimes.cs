/*
 * Converts between milliseconds since the Unix epoch and UTC DateTime values, using .NET's
 * 100-nanosecond ticks.
 */
using System;

namespace Cyteno.Core.Extensions
{



    public static class DateTimes
    {
        private const string TAG = "[Cyteno.Core.Extensions]";


        /// <summary>
        /// DateTime ticks at 1970-01-01 00:00 UTC.
        /// </summary>
        public const long EPOCH_MICROTIME_DIFF = 621355968000000000L;
        /// <summary>
        /// Ticks per millisecond.
        /// </summary>
        public const long TICKS_MICROTIME = 10000L;

        public static DateTime FromJavaTicks(this long ticks)
        {
            // Example: 1000 ms gives 10,000,000 ticks past the epoch, which is one second after
            // it.
            var time = ticks * TICKS_MICROTIME + EPOCH_MICROTIME_DIFF;
            return new DateTime(time, DateTimeKind.Utc);
        }

        public static long ToJavaTicks(this DateTime dateTime)
        {
            // Integer division drops any sub-millisecond ticks, truncating toward zero.
            return (dateTime.ToUniversalTime().Ticks - EPOCH_MICROTIME_DIFF) / TICKS_MICROTIME;
        }
    }
}
