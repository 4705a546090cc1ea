/*
 * Position value type plus a static facade over the platform GPSService. The service is resolved
 * lazily from DependencyService under a double-checked lock. LocationService tracks whether
 * updates are running through the IsUdating flag, so a second StartUpdate does nothing. The async
 * helpers poll for a fix: they start updates, read the position every 500 ms, and stop only the
 * updates they started themselves.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Cyteno.Core.Services
{
    /// <summary>
    /// Only the constructor assigns Latitude, Longitude and Accuracy. In this class, the other
    /// private-set properties stay at their default values.
    /// </summary>
    public class GPSPosition
    {
        public double Accuracy { get; set; }
        public double Altitude { get; private set; }
        protected double AltitudeAccuracy { get; private set; }
        protected bool Heading { get; private set; }
        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
        protected double Speed { get; private set; }
        public DateTime Timestamp { get; private set; }

        /// <summary>
        /// Zero latitude, longitude and accuracy.
        /// </summary>
        public GPSPosition() : this(0, 0, 0)
        {
        }

        public GPSPosition(double latitude, double longitude, double accuracy)
        {
            this.Latitude = latitude;
            this.Longitude = longitude;
            this.Accuracy = accuracy;
        }
    }

    public static class LocationService
    {
        public static bool IsUdating { get; set; } = false;

        public static Action<LocationServiceStatus> StatusChanged { get; set; }

        private static readonly object gpsServiceLock = new object();
        private static GPSService ServiceInstance = null;

        /// <summary>
        /// Unlike the Device facade, this getter returns null without throwing when no GPSService
        /// is registered. The calls below then fail when they use it.
        /// </summary>
        private static GPSService Service
        {
            get
            {
                if (ServiceInstance == null)
                {
                    lock (gpsServiceLock)
                    {
                        if (ServiceInstance == null)
                        {
                            ServiceInstance = DependencyService.Get<GPSService>();
                        }
                    }
                }

                return ServiceInstance;
            }
        }

        public static void Check(Action<LocationServiceStatus> onFinish)
        {
            Service.Check(onFinish);
        }
        
        public static DistanceUnitType GetDefaultUnitType(Action<DistanceUnitType> onFinish)
        {
            return Service.GetDefaultUnitType(onFinish);
        }

        public static GPSPosition GetLocation()
        {
            return Service.GetPosition();
        }

        /// <summary>
        /// Runs up to tryTime polling rounds, each of eachTime reads 500 ms apart, and stops at the
        /// first non-null fix. With the defaults, 3 × 20 × 0.5 s gives at most about 30 s of
        /// waiting before it returns null.
        /// </summary>
        public async static Task<GPSPosition> GetLocationNow(int tryTime = 3, int eachTime = 20)
        {
            GPSPosition result = null;

            for (int times = 0; times < tryTime; times++)
            {
                result = await getLocationNow(eachTime);
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        private async static Task<GPSPosition> getLocationNow(int tryTimes = 10)
        {
            GPSPosition result = null;
            // Records whether updates were already running, so this poll only stops what it
            // started.
            var isStartAlready = IsUdating;
            // Repeating updates with no callback and zero time and distance thresholds. This is a
            // no-op if IsUdating is already true.
            StartUpdate(true, null, 0, 0);

            for (int times = 0, max = tryTimes; times < max; times++)
            {
                // Waits before each read, so even the first fix appears after at least 500 ms.
                await Task.Delay(500);
                result = GetLocation();
                
                if (result != null)
                {
                    break;
                }
            }

            // Leaves updates running if another caller had started them.
            if (!isStartAlready)
            {
                StopUpdate();
            }
            return result;
        }

        public async static Task<string> GetLocationStringNow(int tryTimes = 10)
        {
            string location = string.Empty;

            // One round of tryTimes reads, at most 5 s with the default of 10.
            var gps = await GetLocationNow(1, tryTimes);
            if (gps != null)
            {
                // Latitude 48.1 and longitude 11.5 give "?location=@48.1,11.5". Without a fix the
                // result stays empty.
                location += "?location=";
                // ToString uses the invariant culture, so the decimal separator is always a dot.
                location += "@" + gps.Latitude.ToString(CultureInfo.InvariantCulture);
                location += "," + gps.Longitude.ToString(CultureInfo.InvariantCulture);
            }
            
            return location;
        }

        public static bool IsFakeGPS()
        {
            return Service.IsFakeGPS();
        }

        public static void StartUpdate(bool repeat, Action<GPSPosition> updated, long minTime = 2000, float minDistance = 1)
        {
            // The flag makes repeated starts a no-op, even when the new call passes a different
            // callback or thresholds.
            if (IsUdating)
            {
                return;
            }

            // The flag is set before the service call, so a service that throws leaves IsUdating
            // true.
            IsUdating = true;
            Service.StartUpdate(repeat, updated, minTime, minDistance);
        }

        public static void StopUpdate()
        {
            Service.StopUpdate();
            // Cleared after the service call, whether or not updates were running.
            IsUdating = false;
        }
    }
}
