using com.cyrodor.wallet.authV2.Droid.Services.Implementations;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;

namespace com.cyrodor.wallet.authV2.Droid.Services
{
    public class Assembly
    {
        private static bool _isInitialized;

        public static void Init()
        {
            // Repeated calls are no-ops, so services are registered once per process; the flag has
            // no locking, so the first call should come from one thread.
            if (_isInitialized)
            {
                return;
            }

            // Each of these is resolved by its contract interface from shared code; renaming an
            // implementation needs no change there.
            DependencyService.Register<IAuthV2Leashing, AuthV2LeashingDroid>();
            DependencyService.Register<IAuthV2Scanning, AuthV2ScanningDroid>();
            DependencyService.Register<IAuthV2Beacon, AuthV2BeaconDroid>();

            DependencyService.Register<IAuthV2Config, AuthV2ConfigDroid>();
            DependencyService.Register<IAuthV2Util, AuthV2UtilDroid>();
            // Registered as a single shared instance, under its own type and under the contract
            // that shared code resolves, so every resolve sees the same events and NFC listener.
            var desfireManager = new AuthV2DesfireManagerDroid();
            DependencyService.RegisterSingleton(desfireManager);
            DependencyService.RegisterSingleton<IAuthV2DesfireManager>(desfireManager);
            DependencyService.Register<IAuthV2Helper, AuthV2HelperDroid>();
            DependencyService.Register<IAuthV2Management, AuthV2ManagementDroid>();
            _isInitialized = true;
        }
    }
}
