/*
 * Exports the detail page's card credential to an external wallet after the user confirms, and
 * reports the outcome with a toast. It also removes the credential through a separate page, then
 * refreshes the view model's external-wallet state. Both flows run inside
 * AccessUtilities.TaskRunner.RunAndHandleError.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Pages;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.Passcode;
using com.cyrodor.Access.UI.Utils;
using System;
using System.Threading.Tasks;
using Cyteno.Core;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class WalletCardDetailPage : ContentView
    {

        #region ExportToExternalWallet
        private async Task requestAddExternalWallet()
        {
            await AccessUtilities.TaskRunner.RunAndHandleError(async () =>
            {
                // The export runs only when the confirmation returns true; otherwise the method
                // ends without any feedback.
                if (await com.cyrodor.Access.UI.Pages.HomePage.AppleAccess.AppleAccessUIHelper.confirmBeforeExport(iWalletCardPageViewModel.CardData.ID, false, false))
                {
                    var result = await Loading.RunWithLoadingText(access.wallet.ExportCredentialToExternalWallet(iWalletCardPageViewModel.CardData.ID, iWalletCardPageViewModel.CardData.Credential.UserID));
                    // Hides the loading indicator once the export call has completed, before the
                    // result is reported.
                    await Loading.Hide();
                    switch (result)
                    {
                        case enumAddExternalWalletResult.success:
                            await Toast.Success(TranslationData.SUCCESS, TranslationData.EXPORT_CREDENTIAL_TO_APPLE_WALLET_SUCCESSFUL);
                            break;
                        case enumAddExternalWalletResult.existed:
                            await Toast.Success(TranslationData.SUCCESS, TranslationData.EXPORT_CREDENTIAL_TO_APPLE_WALLET_EXISTED);
                            break;
                        case enumAddExternalWalletResult.failed:
                            await Toast.Error(
                                560,
                                TranslationData.ERROR,
                                TranslationData.EXPORT_CREDENTIAL_TO_APPLE_WALLET_FAILED,
                                true,
                                true, 2);
                            break;
                        // A cancellation is only logged, so the user sees no toast.
                        case enumAddExternalWalletResult.cancelled:
                            Log.Info(TAG, "AddExternalWalletResult -> Cancelled");
                            break;
                        default:
                            // Any result outside the four handled values throws, which leaves the
                            // exception to RunAndHandleError.
                            throw new ArgumentOutOfRangeException();
                    }
                }
            });
        }

        private async Task requestRemoveExternalWallet()
        {
            await AccessUtilities.TaskRunner.RunAndHandleError(async () =>
            {
                var removePage = new RemoveApplePassCredentialsPage(iWalletCardPageViewModel.CardData.Credential);
                await Navigation.PushAsync(removePage);
                // Waits on the page's Result task, so the refresh below runs only after the
                // removal page finishes.
                await removePage.Result;
                // Recomputes the view model's external-wallet availability now that the removal
                // flow has ended.
                iWalletCardPageViewModel.updateEnableExternalWallet();
            }, null);
        }
        #endregion


    }
}
