using com.cyrodor.access.Motion.Droid.Services;
using com.cyrodor.access.Motion.Services;
using Xamarin.Forms;

namespace com.cyrodor.access.Motion
{
    public static class Assembly
    {
        private static bool _isInitialized;

        /// <summary>
        /// Registers the Android motion service that Motion resolves. The service is made on first
        /// use, and then reads ActivityHolder.CurrentActivity.
        /// </summary>
        public static void Init()
        {
            if (_isInitialized)
            {
                return;
            }

            DependencyService.Register<MotionService, MotionServiceDroid>();
            _isInitialized = true;
        }
    }
}
