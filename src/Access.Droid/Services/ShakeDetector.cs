/*
 * Counts shakes from accelerometer readings and raises OnShaked with the running count. A reading
 * counts when its total acceleration reaches 1.7 g. Readings within 500 ms of the last counted
 * shake are ignored, and the count restarts after 3 seconds without one.
 */
using Android.Hardware;
using Android.Runtime;

using Java.Lang;

using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.Services
{
    public class ShakeDetector : Java.Lang.Object,
        ISensorEventListener
    {
        // Minimum acceleration needed to count as a shake movement
        const float SHAKE_THRESHOLD_GRAVITY = 1.7f;
        // Minimum time between shake
        const int SHAKE_SLOP_TIME_MS = 500;
        // Time before shake count resets
        const int SHAKE_COUNT_RESET_TIME_MS = 3000;

        public delegate void OnShakeHandler(object sender, int shakeCount);
        public event OnShakeHandler OnShaked;

        string iTag = "[com.cyrodor.Access.Droid.Services]";
        /// <summary>
        /// Time in milliseconds of the last counted shake. Because it starts at 0, the first shake
        /// always resets the count and reports 1.
        /// </summary>
        long iShakeTimestamp;
        int iShakeCount;

        public ShakeDetector()
        {
        }

        public void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy)
        {
        }

        public void OnSensorChanged(SensorEvent e)
        {
            // Get x,y and z values (floats)
            float x = e.Values[0];
            float y = e.Values[1];
            float z = e.Values[2];

            // Calculate G force
            float gX = x / SensorManager.GravityEarth;
            float gY = y / SensorManager.GravityEarth;
            float gZ = z / SensorManager.GravityEarth;

            // Gravity force X, Y and Z
            float gForce = (float)Java.Lang.Math.Sqrt(gX * gX + gY * gY + gZ * gZ);

            // A phone at rest reads about 1 g from gravity alone. For example, x=0, y=0, z=9.81
            // gives about 1.0, below the threshold, so the reading is ignored.
            if (gForce < SHAKE_THRESHOLD_GRAVITY)
            {
                return;
            }

            Log.Debug(iTag, "gravity force is: " + gForce.ToString());
            // Get current time
            long now = JavaSystem.CurrentTimeMillis();

            // Ignore shake events too close to each other (500ms)
            if (now < iShakeTimestamp + SHAKE_SLOP_TIME_MS)
            {
                return;
            }

            // Reset the shake count after 3 seconds of no shakes
            if (now > iShakeTimestamp + SHAKE_COUNT_RESET_TIME_MS)
            {
                iShakeCount = 0;
            }

            // Example: shakes at t, t+300 and t+800 give counts 1, ignored and 2. A shake at
            // t+4000 starts over at 1.
            iShakeCount++;
            iShakeTimestamp = now;

            Log.Debug(iTag, "now is: " + now + " shake time is: " + iShakeTimestamp + "shake count is: " + iShakeCount);

            // The event fires on every counted shake, so subscribers decide how many shakes they
            // need.
            if (OnShaked != null)
            {
                OnShaked(this, iShakeCount);
            }
        }
    }
}
