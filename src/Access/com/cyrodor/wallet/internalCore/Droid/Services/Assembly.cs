/*
 * Registers the Android implementations of the config and wallet service contracts with the
 * Xamarin.Forms DependencyService, so that later DependencyService lookups of those interfaces
 * resolve to them.
 */
using com.cyrodor.wallet.internalCore.Services.Contracts;
using Xamarin.Forms;

namespace com.cyrodor.wallet.internalCore.Droid.Services
{
    public class Assembly
    {
        static bool _isInitialized;
        public static void Init()
        {
            if (_isInitialized)
            {
                return;
            }

            DependencyService.Register<IInternalCoreConfig, Droid.Services.Implementations.InternalCoreConfigDroid>();
            DependencyService.Register<IWalletService, Droid.Services.Implementations.WalletServiceAndroid>();
            // The flag is set only after both registrations, so any later call to Init returns
            // early and registers nothing again.
            _isInitialized = true;
        }
    }
}
