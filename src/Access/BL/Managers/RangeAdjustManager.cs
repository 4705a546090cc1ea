/*
 * Estimates how far a reader is from its received signal strength, using calibration entries
 * chosen by chip revision and device hardware model. Matching calibration points are used for
 * interpolation inside their range. Beyond the last calibrated power, or when only one point
 * exists, a log-distance formula is used instead. The public method returns 0 whenever no reader,
 * version or matching calibration entry is available.
 */
using Cyteno.Core.Services;
using com.cyrodor.Access.Models;
using System.Collections.Generic;
using System;
using System.Linq;

namespace com.cyrodor.Access.BL.Managers
{
    public class RangeAdjustManager : Manager
    {
        /// <summary>
        /// Calibration list searched by chip type and model; when it is null or empty the result is
        /// 0.
        /// </summary>
        private IList<RangeAdjust> iRangeAdjusts;

        public RangeAdjustManager() : base() { }

        public double GetDistanceInCm(Reader reader)
        {
            if (reader == null)
            {
                return 0d;
            }
            double distanceInCm = 0;
            if (reader.Version != null && iRangeAdjusts != null && iRangeAdjusts.Count > 0)
            {
                // The first entry whose ChipType equals the reader's version revision and whose
                // Model equals this device's hardware string is used.
                RangeAdjust ra = iRangeAdjusts.FirstOrDefault(x => x.ChipType == reader.Version.Revision && string.Equals(Device.Info.Hardware, x.Model));
                if (ra != null)
                {
                    distanceInCm = GetDistanceInCm(reader.RSSI, ra.preservedPowers, ra.preservedDistancesInCm) / 100d;
                }
            }
            return distanceInCm;
        }

        private static double GetDistanceInCm(int rssi, int[] preservedTxPowers, int[] preservedDistancesInCm)
        {
            double distanceInCm = 0;
            // preservedTxPowers must not be empty, and preservedDistancesInCm is indexed in pairs
            // with it, so it needs at least as many entries.
            if (preservedTxPowers.Length == 1 || rssi < preservedTxPowers[preservedTxPowers.Length - 1])
            {
                distanceInCm = GetDistanceInCm(rssi, preservedTxPowers[preservedTxPowers.Length - 1]);
            }
            else
            {
                int[] RSSIDistribution = preservedTxPowers.Select(TxPower => rssi - TxPower).ToArray();
                int[] absoluteRSSIDist = RSSIDistribution.Select(x => Math.Abs(x)).ToArray();
                // IndexOf returns the first index holding the smallest gap, so a tie goes to the
                // earlier calibration point.
                int nearestValue = Array.IndexOf(absoluteRSSIDist, absoluteRSSIDist.Min());
                int nearestDistance = RSSIDistribution[nearestValue];
                // Example with powers [-40,-50,-60], distances [50,100,200] and rssi -48: the gaps
                // are [-8,2,12], the nearest is index 1 with gap 2, minPow is 10, the percentage
                // is 0.2, and the result is 100-50*0.2=90.
                if (nearestDistance >= 0)
                {
                    int minDis = nearestValue > 0 ? preservedDistancesInCm[nearestValue - 1] : 0;
                    int maxDis = preservedDistancesInCm[nearestValue];
                    int minPow = (nearestValue > 0 ? preservedTxPowers[nearestValue - 1] : 0) - preservedTxPowers[nearestValue];
                    double disPercentage = 1 - ((double)(minPow - nearestDistance) / minPow);
                    distanceInCm = maxDis - ((maxDis - minDis) * disPercentage);
                }
                else
                {
                    int minDis = preservedDistancesInCm[nearestValue];
                    int maxDis = nearestValue < preservedTxPowers.Length - 1 ? preservedDistancesInCm[nearestValue + 1] : 0;
                    int maxPow = preservedTxPowers[nearestValue] - (nearestValue < preservedTxPowers.Length - 1 ? preservedTxPowers[nearestValue + 1] : rssi);
                    double disPercentage = (double)(maxPow - Math.Abs(nearestDistance)) / maxPow;
                    distanceInCm = maxDis - ((maxDis - minDis) * disPercentage);
                }
            }
            return distanceInCm;
        }

        private static double GetDistanceInCm(int rssi, int txPower)
        {
            // For example, txPower -60 and rssi -80 give 10^(20/20)*100=1000.
            return Math.Pow(10, (txPower - rssi) / 20d) * 100; // in cm
        }

    }
}
