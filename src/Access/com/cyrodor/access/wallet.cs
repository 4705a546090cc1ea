using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.access
{
    /// <summary>
    /// The export of a wallet card to the phone's external wallet (used by WalletCardDetailPage):
    /// the server's exported pass is handed to the platform's wallet.
    /// </summary>
    public static class wallet
    {
        public static async Task<enumAddExternalWalletResult> ExportCredentialToExternalWallet(long credentialId, long userId)
        {
            var exported = await ServiceLocator.get<IBuildingAccessService>().exportCredentialToExternalWallet(credentialId, userId);
            if (string.IsNullOrEmpty(exported?.Content))
                return enumAddExternalWalletResult.failed;

            await ApplicationService.AddCredentialToExternalWallet(exported.Content);
            return enumAddExternalWalletResult.success;
        }
    }
}
