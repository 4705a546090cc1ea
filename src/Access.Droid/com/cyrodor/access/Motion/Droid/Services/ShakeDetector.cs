using System;
using Android.Hardware;
using Android.Runtime;
using Cyteno.Core.Services;

namespace com.cyrodor.access.Motion.Droid.Services
{
    public class ShakeDetector : Java.Lang.Object, ISensorEventListener
    {
        #region Constants

        // Time after which the shake count starts over
        private const int SHAKE_COUNT_RESET_TIME_MS = 1500;

        // Minimum time between two counted shakes
        private const int SHAKE_SLOP_TIME_MS = 500;

        // Gravity force above which a movement counts as a shake
        private const float SHAKE_THRESHOLD_GRAVITY = 1.5F;
        private const string TAG = "[com.cyrodor.Access.Droid.Services]";
        #endregion Constants

        #region Fields
        // Counter used for checing shake count
        private int iShakeCount = 0;

        // Timestamp of the last counted shake
        private long iShakeTimestamp = 0;
        #endregion Fields

        #region Methods
        public void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy)
        {

        }

        // Allow activities to register event handlers
        public event OnShakeHandler OnShaked;

        /// <summary>Listens for changes from the device motion sensor</summary>
        public void OnSensorChanged(SensorEvent e)
        {
            // Values hold acceleration on x, y and z in m/s^2, gravity included.
            float x = e.Values[0];
            float y = e.Values[1];
            float z = e.Values[2];

            // Earth's gravity is 9.80665 m/s^2
            float earth = SensorManager.GravityEarth;

            // perform calculation for gForce [gravity force in g]
            float gx = x / earth;
            float gy = y / earth;
            float gz = z / earth;

            // Calculate new gravity force
            float gForce = (float)Java.Lang.Math.Sqrt(gx * gx + gy * gy + gz * gz);
            if (gForce < SHAKE_THRESHOLD_GRAVITY)
            {
                return;
            }

            Log.Debug(TAG, "gravity force is: " + gForce.ToString());

            long now = Java.Lang.JavaSystem.CurrentTimeMillis();

            // Ignore shakes taking place right after another
            if (now < iShakeTimestamp + SHAKE_SLOP_TIME_MS)
            {
                return;
            }

            // If it has been a while since the last shake, reset the shake count.
            if (now > iShakeTimestamp + SHAKE_COUNT_RESET_TIME_MS)
            {
                iShakeCount = 0;
            }

            iShakeCount++;
            iShakeTimestamp = now;

            Log.Debug(TAG, "now is: " + now.ToString() + " shake time is: " + iShakeTimestamp.ToString() + "shake count is: "+ iShakeCount.ToString());
            // The event fires on every counted shake with the running count, leaving the threshold
            // check to subscribers.
            if (OnShaked != null)
            {
                OnShaked(this, iShakeCount);
            }
        }

        public delegate void OnShakeHandler(object sender, int shakeCount);
        #endregion Methods
    }
}
