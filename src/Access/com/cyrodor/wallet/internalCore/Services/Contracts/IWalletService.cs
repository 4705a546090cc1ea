using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.wallet.internalCore.Models;

namespace com.cyrodor.wallet.internalCore.Services.Contracts
{
    /// <summary>
    /// The device wallet (Apple Access) the credentials are exported to.
    /// </summary>
    public interface IWalletService : IInternalCore
    {
        AppleAccessResult addDataForAppleAccess(AppleAccessData data);

        Task<AppleAccessResult> exportCredentialToAppleAccess();

        bool clearData();

        IList<AppleAccessDevicesInfo> getDevicesInfo();

        void onCancel();
    }
}
