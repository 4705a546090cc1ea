/*
 * Turns accelerometer readings into shake notifications for the motion service. The constructor
 * gets the sensor manager from the activity held by ActivityHolder, so that activity must be set
 * first, and wires a ShakeDetector whose counts are passed on only from two upward. doStart
 * registers the detector for accelerometer updates at UI rate and doStop detaches it.
 */
using Android.Hardware;
using Android.Content;
using Cyteno.Core.Services;

using App.Resources;
using com.cyrodor.access.Motion.Services;

namespace com.cyrodor.access.Motion.Droid.Services
{
    public class MotionServiceDroid : MotionServiceImpl
    {
        #region Constants

        // Numer of successive shakes required before we change the motion state.
        private const int NUMBER_SHAKE_THRESHOLD = 2;

        private const string TAG = "com.cyrodor.access.Motion.Droid.Services";

        /// <summary>
        /// Static, so shake handlers of every instance share one lock.
        /// </summary>
        private static readonly object LockObject = new object();
        #endregion Constants

        #region Fields

        // Android sensor
        private Sensor                        iSensor;

        // Android sensor manager
        private SensorManager                 iSensorManager;

        // Gives us callbacks for shake events
        private ShakeDetector                 iShakeDetector;
        #endregion Fields

        public MotionServiceDroid()
        {
            // Get the sensor manager and sensor interfaces
            iSensorManager = ActivityHolder.CurrentActivity.GetSystemService(Context.SensorService) as SensorManager;
            iSensor = iSensorManager.GetDefaultSensor(SensorType.Accelerometer);

            iShakeDetector = new ShakeDetector();
            iShakeDetector.OnShaked += (object sender, int shakeCount) =>
            {
                lock (LockObject)
                {
                    Log.Debug(TAG, "OnShaked()");
                    // A lone shake gives count 1 and is ignored; a second shake 600 ms later gives
                    // count 2 and reaches Motion, as does each further shake in the series.
                    if (shakeCount >= NUMBER_SHAKE_THRESHOLD)
                    {
                        Motion.Services.Motion.OnShaked();
                    } 
                }
            };
        }

        protected override void doStart()
        {
            iSensorManager.RegisterListener(iShakeDetector, iSensor, SensorDelay.Ui);
        }

        protected override void doStop()
        {
            iSensorManager.UnregisterListener(iShakeDetector);
        }
    }
}
