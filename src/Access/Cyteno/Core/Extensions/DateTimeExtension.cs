/*
 * Month-boundary helpers and a conversion from seconds since the Unix epoch to local time.
 */
using System;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace Cyteno.Core.Extensions
{
    public static class DateTimeExtension
    {
        private const string TAG = "[Cyteno.Core.Extensions]";

        public static DateTime BeginDateOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        public static DateTime EndDateOfMonth(this DateTime date)
        {
            // The result is midnight at the start of the last day, not the end of that day; a
            // leap-year February gives the 29th at 00:00.
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        public static DateTime FromJavaLong(this DateTime date, long value)
        {
            // The value is taken as seconds: 86400 becomes 86,400,000 ms, one day after the epoch
            // in UTC, before conversion to local time.
            var timespan = TimeSpan.FromMilliseconds(value * 1000);
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Add(timespan).ToLocalTime();
        }

    }
}
