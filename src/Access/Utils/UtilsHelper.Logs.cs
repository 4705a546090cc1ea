using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.Utils
{
    public static partial class UtilsHelper
    {
        /// <summary>
        /// The local day of a time in Java ticks, as the event log groups its rows by
        /// ("MMMM dd yyyy", the date part of a row's title).
        /// </summary>
        public static string GetDateFromLong(long javaTicks)
        {
            return DateTimes.FromJavaTicks(javaTicks).ToLocalTime().ToString("MMMM dd yyyy");
        }
    }
}
