using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.HomePage.AppleAccess;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.wallet.core.Models;

namespace com.cyrodor.Access.UI.Pages
{
    // The members of the card detail that WalletCardDetailPage.xaml.cs calls and no piece
    // holds.
    public partial class WalletCardDetailPage
    {
        /// <summary>
        /// A tap on the card's transport channels exports the card to the wallet channel its card
        /// system supports: Apple Access, else the VAS pass.
        /// </summary>
        private async Task onTransportChannelPressed(WalletCardData data)
        {
            var cardSystem = data?.Credential?.CardSystem;
            if (cardSystem == null) return;

            if (cardSystem.IsSupportAppleAccess())
            {
                await exportToAppleAccess();
            }
            else if (cardSystem.IsSupportAppleVas())
            {
                await runAppleVas();
            }
        }

        /// <summary>
        /// Fetches the card's pass from the server again, stores it as the card's pass file and
        /// hands it to the wallet; the card counts as installed once the wallet took it.
        /// </summary>
        private async Task RefreshPass(long credentialId)
        {
            var credential = iWalletCardPageViewModel.CardData.Credential;
            var exported = await ServiceLocator.get<IBuildingAccessService>().exportCredentialToExternalWallet(credentialId, credential.UserID);
            if (string.IsNullOrEmpty(exported?.Content))
            {
                await Toast.Error(560, TranslationData.ERROR, TranslationData.EXPORT_CREDENTIAL_TO_APPLE_WALLET_FAILED, true, true, 2);
                return;
            }

            var passFile = await AppleVasServiceHelper.savePass(credentialId, exported.Content);
            IosAppleVasService.addCredentialAppleVas(passFile, () => AppleVasServiceHelper.setInstalled(credentialId, true), null);
        }
    }
}
