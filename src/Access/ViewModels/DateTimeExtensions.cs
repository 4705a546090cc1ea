/*
 * Date helpers that move a DateTime back to midnight at the start of its week, the previous week,
 * or the previous month.
 */
using System;

namespace com.cyrodor.Access.ViewModels
{
    public static class DateTimeExtensions
    {
        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek = DayOfWeek.Sunday)
        {
            // Adding 7 keeps the remainder non-negative: a Sunday with a Monday start gives (7 +
            // (0 - 1)) % 7 = 6 days back.
            int diff = (7 + (dt.DayOfWeek - startOfWeek)) % 7;
            return dt.AddDays(-1 * diff).Date;
        }
        public static DateTime LastMonth(this DateTime date)
        {
            int month = (date.Month - 1);
            int year = date.Year;
            if (month <= 0)
            {
                month = 12;
                year--;
            }
            return new DateTime(year, month, 1);
        }
        public static DateTime LastWeek(this DateTime date)
        {
            return date.StartOfWeek().Subtract(TimeSpan.FromDays(7));
        }
    }
}
