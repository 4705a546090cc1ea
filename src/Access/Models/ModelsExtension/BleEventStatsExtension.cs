/*
 * Picks from a list of BLE event records the one with the smallest or largest TotalTime or
 * DataLength, returning the first record when several tie.
 */
using System.Collections.Generic;
using com.cyrodor.Access.Models.Events;
using System.Linq;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class BleEventStatsExtension
    {
        public static BleEventStats MinTime(this IList<BleEventStats> statsList)
        {
            // Zero totals are skipped but the unset -1 is not, so times of -1, 0 and 40 pick the
            // -1 record; an empty list, or one holding only zeros, makes Min throw
            // InvalidOperationException.
            long minTime = statsList.Where(item => item.TotalTime != 0).Min((BleEventStats stats) => stats.TotalTime);
            return statsList.Where((BleEventStats stats) => stats.TotalTime == minTime).FirstOrDefault();
        }

        public static BleEventStats MaxTime(this IList<BleEventStats> statsList)
        {
            long maxDataSize = statsList.Max((BleEventStats stats) => stats.TotalTime);
            return statsList.Where((BleEventStats stats) => stats.TotalTime == maxDataSize).FirstOrDefault();
        }

        public static BleEventStats MinDataSize(this IList<BleEventStats> statsList)
        {
            // Same rule for data length: zero lengths are ignored when looking for the minimum.
            int minLength = statsList.Where(item => item.DataLength != 0).Min((BleEventStats stats) => stats.DataLength);
            return statsList.Where((BleEventStats stats) => stats.DataLength == minLength).FirstOrDefault();
        }

        public static BleEventStats MaxDataSize(this IList<BleEventStats> statsList)
        {
            int maxDataSize = statsList.Max((BleEventStats stats) => stats.DataLength);
            return statsList.Where((BleEventStats stats) => stats.DataLength == maxDataSize).FirstOrDefault();
        }
    }
}
