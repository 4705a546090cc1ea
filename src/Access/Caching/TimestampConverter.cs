/*
 * Converts between DateTime and a count of milliseconds past a fixed tick offset, logging the
 * intermediate values. ToUnixTime accepts any Kind and normalizes it to UTC first, while
 * FromUnixTime builds a UTC value and returns it as local time. SelfTest checks both directions
 * against one fixed pair.
 */
using Cyteno.Core.Services;

namespace Caching
{
    public class TimestampConverter
    {
        private const string Tag = "[com.cyrodor.Access.Utils.Converter]";

        private const long NtfsFormatUtcOffset = 621355968000000000L;

        private const long TicksPerMillisecond = 10000L;

        public static long ToUnixTime(System.DateTime dateTime)
        {
            string tag = StringPool.GetString21();
            System.DateTime dateTimeUtc = dateTime.ToUniversalTime();

            Log.Debug(tag, StringPool.GetString22() + dateTime + StringPool.GetString23() + dateTimeUtc);

            // Subtracts the offset and divides by 10,000 ticks per millisecond; integer division
            // drops sub-millisecond ticks, truncating toward zero.
            long ntfsDateTime = (dateTimeUtc.Ticks - NtfsFormatUtcOffset) / TicksPerMillisecond;

            Log.Debug(tag, StringPool.GetString24() + ntfsDateTime);

            return ntfsDateTime;
        }

        public static System.DateTime FromUnixTime(long ntfsDateTime)
        {
            string tag = StringPool.GetString25();

            // This reverses ToUnixTime. Results outside DateTime's range make the constructor
            // throw ArgumentOutOfRangeException.
            long ticks = ntfsDateTime * TicksPerMillisecond;
            System.DateTime utcDateTime = new System.DateTime(ticks + NtfsFormatUtcOffset, System.DateTimeKind.Utc);
            Log.Debug(tag, StringPool.GetString26() + ntfsDateTime + StringPool.GetString27() + (ticks + NtfsFormatUtcOffset) + StringPool.GetString28() + utcDateTime);
            System.DateTime localDateTime = utcDateTime.ToLocalTime();
            Log.Debug(tag, StringPool.GetString29() + localDateTime);

            return localDateTime;
        }

        /// <summary>
        /// Both directions must match the fixed pair, and the input is UTC, so the outcome
        /// does not depend on the device time zone.
        /// </summary>
        public static bool SelfTest()
        {
            bool isSucess = true;

            // 4,133,937,600,000 ms is 47,846.5 days of 86,400,000 ms, which the conversions must
            // map to and from 2100-12-31 12:00 UTC.
            long ntfsMaxDateTime = 4133937600000;
            System.DateTime maxDateTime = new System.DateTime(2100, 12, 31, 12, 0,0, System.DateTimeKind.Utc);

            long maxDateTimeConverted = ToUnixTime(maxDateTime);
            System.DateTime ntfsMaxDateTimeConverted = FromUnixTime(ntfsMaxDateTime);

            if (ntfsMaxDateTime != maxDateTimeConverted)
            {
                isSucess = false;
            }

            // DateTime equality compares ticks only, not Kind, so the local form of the fixed date
            // is compared with FromUnixTime's local result.
            if (maxDateTime.ToLocalTime() != ntfsMaxDateTimeConverted)
            {
                isSucess = false;
            }

            return isSucess;
        }
    }
}
