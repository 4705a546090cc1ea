/*
 * Implements the wallet service contract on Android by returning fixed values: null from the Apple
 * access and device-info members, and false from clearData.
 */
using System.Threading.Tasks;
using com.cyrodor.wallet.internalCore.Models;
using com.cyrodor.wallet.internalCore.Services.Contracts;
using System.Collections.Generic;

namespace com.cyrodor.wallet.internalCore.Droid.Services.Implementations
{
    public class WalletServiceAndroid : IWalletService
    {
        public AppleAccessResult addDataForAppleAccess(AppleAccessData data)
        {
            return null;
        }

        public Task<AppleAccessResult> exportCredentialToAppleAccess()
        {
            // The Task itself is null here, not a task whose result is null.
            return null;
        }

        public bool clearData()
        {
            return false;
        }

        public IList<AppleAccessDevicesInfo> getDevicesInfo()
        {
            return null;
        }

        /// <summary>
        /// The empty body means a cancel request changes no state in this class.
        /// </summary>
        public void onCancel()
        {
        }
    }
}
