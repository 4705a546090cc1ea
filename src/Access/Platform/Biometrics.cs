/*
 * Exposes the platform's biometric service through static methods, each forwarding to one
 * IBiometricService instance resolved from the Xamarin.Forms DependencyService when the class is
 * first used.
 */
using System.Threading.Tasks;
using Cyteno.Core.Services;
using Plugin.Settings;
using Xamarin.Forms;

namespace Platform
{
    public static class Biometrics
    {
        private static IBiometricService _instance;
        private static readonly object _padlock;

        /// <summary>
        /// Runs once, before the first member access. If no service is registered, the exception
        /// thrown here surfaces as a TypeInitializationException, and every later use of Biometrics
        /// fails the same way, so registration must happen before first use.
        /// </summary>
        static Biometrics()
        {
            _instance = null;
            _padlock = new object();

            if (_instance == null)
            {
                lock (_padlock)
                {
                    if (_instance == null)
                    {
                        _instance = DependencyService.Get<IBiometricService>();
                        if (_instance == null)
                        {
                            throw new System.Exception(Constants.NO_SERVICE_INSTANCE_ERROR);
                        }
                    }
                }
            }
        }

        public static bool AllowTouchID()
        {
            return _instance.AllowTouchID();
        }

        /// <summary>
        /// The service's middle argument is always passed as false, and callers cannot change it.
        /// </summary>
        public static Task<BiometricResult> BiometricsAuthenticated(string message, string title)
        {
            return _instance.BiometricsAuthenticated(message, false, title);
        }

        public static void Cancel()
        {
            _instance.Cancel();
        }

        public static bool IsFaceID()
        {
            return _instance.IsFaceID();
        }

        public static void stopListening()
        {
            _instance.StopListening();
        }

        public static class Constants
        {
            public const string NO_SERVICE_INSTANCE_ERROR = "acSDKPrison.MyServices not set";
        }
    }
}
