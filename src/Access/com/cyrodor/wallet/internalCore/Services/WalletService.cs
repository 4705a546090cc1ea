/*
 * Caches the IWalletService implementation resolved from the Xamarin.Forms DependencyService,
 * checking for null outside and again inside the lock so concurrent first calls resolve it once.
 */
using System;
using com.cyrodor.wallet.internalCore.Services.Contracts;
using Xamarin.Forms;

namespace com.cyrodor.wallet.internalCore.Services
{
    class WalletService
    {
        static readonly object LOCK = new object();
        static IWalletService _walletService;

		public static IWalletService Main
        {
            get
            {
                if (_walletService != null)
                {
                    return _walletService;
                }

                lock (LOCK)
                {
                    if (_walletService == null)
                    {  
                        _walletService = DependencyService.Get<IWalletService>();
                    }

                    // Throws on every access while nothing is registered, since the field stays
                    // null and the next access tries the lookup again.
                    if (_walletService == null)
                    {
                        throw new Exception("Must call cyrodor.access.Assembly.Init() before using this service");
                    }
                }
                return _walletService;
            }
        }
    }
}
