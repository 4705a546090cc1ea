/*
 * Drives exporting a building-access credential to Apple Wallet or requesting web provisioning,
 * and turns each outcome into user feedback. runAppleAccess shows a cancellable loading alert and
 * asks the wallet core to export. It then fetches the pass data, checks it and attaches a
 * thumbnail through handleProvisioningResult and validAndProcessData, adds the pass, and routes
 * the outcome to handleExportingResult or showResult. The static tables pair result codes and
 * server error strings with translation keys, types and error codes. mExportResult is the one
 * piece of shared state: it holds a failure whose display waits for the next app activation while
 * power saver is on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.wallet.internalCore;
using com.cyrodor.wallet.internalCore.Models;
using com.cyrodor.wallet.internalCore.Services;
using com.cyrodor.wallet.internalCore.Services.Contracts;
using com.cyrodor.Access.UI.Pages.HomePage;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using TaskRunner = AccessUtilities.TaskRunner;

namespace com.cyrodor.Access.UI.Pages.HomePage.AppleAccess
{
    public static partial class AppleAccessUIHelper
    {
        static string TAG = "AppleAccessErrorInfo";
        /// <summary>
        /// Passed as the duration to Toast.Warning when runAppleAccess reports that the device is
        /// not locked.
        /// </summary>
        static double ERROR_TOAST_TIMEOUT = 5;
        static double SUCCESS_TOAST_TIMEOUT = 3;

        /// <summary>
        /// Keys are server error-code strings and values are translation keys for the in-app export
        /// path. A code can map to a different key in webProvisioningErrorTranslationMap: S0003820E
        /// gives ERROR_APPLE_ACCESS_NO_VISUAL_TEMPLATE here but WEB_PROVISIONING_NO_VISUAL_TEMPLATE
        /// there.
        /// </summary>
        static IDictionary<string, string> errorTranslationMap = new Dictionary<string, string>()
        {
            { "S0003819E", TranslationData.ERROR_APPLE_ACCESS_DEVICES_REACHED_LIMITATION },
            { "S0003823E", TranslationData.ERROR_APPLE_ACCESS_DEVICES_ALREADY_PROVISIONING },
            { "S0003820E", TranslationData.ERROR_APPLE_ACCESS_NO_VISUAL_TEMPLATE },
            { "S0003817E", TranslationData.ERROR_LICENSE_AGREEMENT_IS_NOT_APPROVE },
        };

        /// <summary>
        /// Server error-code strings for web provisioning. It also covers codes absent from
        /// errorTranslationMap, such as S0003818E and S0004033E.
        /// </summary>
        static IDictionary<string, string> webProvisioningErrorTranslationMap = new Dictionary<string, string>()
        {
            { "S0003820E", TranslationData.WEB_PROVISIONING_NO_VISUAL_TEMPLATE },
            { "S0003817E", TranslationData.ERROR_LICENSE_AGREEMENT_IS_NOT_APPROVE },
            { "S0003818E", TranslationData.WEB_PROVISIONING_START_DATE_INVALID },
            { "S0003812E", TranslationData.WEB_PROVISIONING_NO_PERMISSION_ON_TAG },
            { "S0004033E", TranslationData.WEB_PROVISIONING_AGREEMENT_NOT_ACCEPTED },
        };

        /// <summary>
        /// Web-provisioning counterpart of errorMap with only SUCCESS and EXPORT_FAILED entries, so
        /// any other code has no web entry here.
        /// </summary>
        static IDictionary<AppleAccessCode, AppleAccessErrorInfo> errorMapForWeb = new Dictionary<AppleAccessCode, AppleAccessErrorInfo>
        {
            { AppleAccessCode.SUCCESS, new AppleAccessErrorInfo {
                type = TranslationData.SUCCESS,
                message = TranslationData.REQUEST_WEB_PROVISIONING_SUCCESS
            } },
            { AppleAccessCode.EXPORT_FAILED, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_EXPORT_FAILED,
                message = TranslationData.REQUEST_WEB_PROVISIONING_FAILED
            } }
        };

        /// <summary>
        /// Each AppleAccessCode maps to a display type, an error code and a message key, plus an
        /// extra message for the user-profile and metadata failures. The SUCCESS entry carries no
        /// errorCode. APPLE_ACCESS_DATA_EXISTED_PROVISIONING and
        /// APPLE_ACCESS_DATA_EXISTED_ACTIVATED share an error code and message but differ in type,
        /// ERROR versus WARNING.
        /// </summary>
        static IDictionary<AppleAccessCode, AppleAccessErrorInfo> errorMap = new Dictionary<AppleAccessCode, AppleAccessErrorInfo>
        {
            { AppleAccessCode.SUCCESS, new AppleAccessErrorInfo {
                type = TranslationData.SUCCESS,
                message = TranslationData.EXPORT_APPLE_ACCESS_CREDENTIAL_TO_APPLE_WALLET_SUCCESS
            } },
            { AppleAccessCode.APPLE_ACCESS_DATA_IS_NOT_EXISTED, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_DATA_NOT_FOUND,
                message = TranslationData.APPLE_ACCESS_DATA_NOT_EXISTED
            } },
            { AppleAccessCode.APPLE_ACCESS_GET_USER_PROFILE_FAILED, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_GET_USER_PROFILE_FAILED,
                message = TranslationData.EXPORT_APPLE_ACCESS_CREDENTIAL_TO_APPLE_WALLET_FAILED,
                additionMessage = TranslationData.ERROR_USER_NOT_FOUND
            } },
            { AppleAccessCode.EXPORT_FAILED, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_EXPORT_FAILED,
                message = TranslationData.EXPORT_APPLE_ACCESS_CREDENTIAL_TO_APPLE_WALLET_FAILED
            } },
            { AppleAccessCode.APPLE_ACCESS_DATA_EXISTED_PROVISIONING, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_DEVICES_ALREADY_PROVISIONING_ALERT,
                message = TranslationData.ERROR_APPLE_ACCESS_DEVICES_ALREADY_PROVISIONING
            } },
            { AppleAccessCode.APPLE_ACCESS_FAILED, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_INVALID_CARD_SYSTEM,
                message = TranslationData.EXPORT_APPLE_ACCESS_CREDENTIAL_TO_APPLE_WALLET_FAILED
            } },
            { AppleAccessCode.APPLE_ACCESS_UNKNOWN_ERROR, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_EXPORT_FAILED,
                message = TranslationData.EXPORT_APPLE_ACCESS_CREDENTIAL_TO_APPLE_WALLET_FAILED
            } },
            { AppleAccessCode.APPLE_ACCESS_CREDENTIAL_NOT_FOUND, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_GET_PASS_CONFIG_FAILED,
                message = TranslationData.ERROR_APPLE_ACCESS_GET_PASS_CONFIG_FAILED
            } },
            { AppleAccessCode.APPLE_ACCESS_GET_PASS_CONFIG_DATA_EMPTY, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_GET_PASS_CONFIG_FAILED,
                message = TranslationData.ERROR_APPLE_ACCESS_GET_PASS_CONFIG_FAILED
            } },
            { AppleAccessCode.APPLE_ACCESS_GET_PASS_META_DATA_FAILED, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_GET_PASS_META_DATA_FAILED,
                message = TranslationData.EXPORT_APPLE_ACCESS_CREDENTIAL_TO_APPLE_WALLET_FAILED,
                additionMessage = TranslationData.ERROR_APPLE_ACCESS_META_DATA_EMPTY
            } },
            { AppleAccessCode.APPLE_ACCESS_DATA_EXISTED_ACTIVATED, new AppleAccessErrorInfo {
                type = TranslationData.WARNING,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_DEVICES_ALREADY_PROVISIONING_ALERT,
                message = TranslationData.ERROR_APPLE_ACCESS_DEVICES_ALREADY_PROVISIONING
            } },
            { AppleAccessCode.APPLE_ACCESS_LIB_NOT_AVAILABLE, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_LIB_NOT_AVAILABLE,
                message = TranslationData.ERROR_APPLE_ACCESS_PASS_LIB_NOT_AVAILABLE
            } },
            { AppleAccessCode.APPLE_ACCESS_ADD_PASS_CHECKING_FAILED, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_ADD_PASS_CHECKING_FAILED,
                message = TranslationData.ERROR_APPLE_ACCESS_ADD_PASS_CHECKING_FAILED
            } },
            { AppleAccessCode.OS_VERSION_NOT_SUPPORT, new AppleAccessErrorInfo {
                type = TranslationData.ERROR,
                errorCode = ErrorCodes.ERROR_APPLE_ACCESS_INVALID_OS_VERSION,
                message = TranslationData.ERROR_APPLE_ACCESS_OS_VERSION_NOT_SUPPORT
            } },
        };

        /// <summary>
        /// Codes that handleExportingResult treats like a user cancellation: it only logs them and
        /// shows nothing.
        /// </summary>
        static readonly IList<AppleAccessCode> dontShowError = new List<AppleAccessCode>
        {
            AppleAccessCode.FORCE_CANCEL_PROVISIONING_TASK,
            AppleAccessCode.APPLE_ACCESS_LIB_IS_USING,
        };

        /// <summary>
        /// A failure whose display is deferred while power saver is on. It is set by
        /// handleExportingResult and cleared by handleResultOnAppActivated. Being a single static
        /// slot, a later deferred failure replaces an earlier one that has not been shown yet.
        /// </summary>
        private static AppleAccessResult mExportResult = null;

        /// <summary>
        /// Resolves the wallet service from InternalCore on every call instead of caching it.
        /// </summary>
        private static IWalletService getInternalCore()
        {
            return InternalCore.get<IWalletService>();
        }

        /// <summary>
        /// A null result is logged as a force cancel. Otherwise the method waits one second, then
        /// shows success, skips codes in dontShowError, or shows or defers the error. forWeb picks
        /// the web variant of the success and immediate error displays.
        /// </summary>
        public static async Task handleExportingResult(AppleAccessResult exportResult, bool forWeb=false)
        {
            if (exportResult != null)
            {
                Log.Debug(TAG, $"exportCredentialToAppleAccess result: code: {exportResult.Code} - message: {exportResult.Message}");
                // One-second pause before any feedback is shown for a non-null result.
                await Task.Delay(1000);
                if (exportResult.Code.Equals(AppleAccessCode.SUCCESS))
                {
                    Log.Info(TAG, $"handleExportingResult -> {exportResult}");
                    await showResult(AppleAccessCode.SUCCESS, null, "", forWeb);
                }
                else if (!dontShowError.Contains(exportResult.Code))
                {
                    // When power saver is not confirmed off, the failure is parked in
                    // mExportResult and shown on the next app activation instead of now.
                    if (!DevicePowerSaveMode.IsPowerSaverOff())
                    {
                        mExportResult = exportResult;
                        // The handler removes itself only after it has shown a parked result, so
                        // it stays subscribed until one is present.
                        Cyteno.Core.Services.AppVisibilityService.GetInstance().EventAppActivated += handleResultOnAppActivated;
                    }
                    else
                    {
                        await showErrorResult(exportResult, forWeb);
                    }
                }
                else
                {
                    Log.Debug(TAG, $"User force cancel Task");
                }
            }
            else
            {
                Log.Debug(TAG, $"User force cancel Task");
            }
        }

        //handling the case: Low Power Mode is ON (in IOS)
        private static async void handleResultOnAppActivated(object sender, EventArgs args)
        {
            // Runs through TaskRunner.RunAndHandleError because this is an async void event
            // handler. The steps go show, then clear, then unsubscribe; if mExportResult is null
            // the handler does nothing and remains attached.
            await TaskRunner.RunAndHandleError(async () =>
            {
                if (mExportResult != null)
                {
                    await showErrorResult(mExportResult);
                    mExportResult = null;
                    Cyteno.Core.Services.AppVisibilityService.GetInstance().EventAppActivated -= handleResultOnAppActivated;
                }
            });
        }

        /// <summary>
        /// The result message is wrapped in an Exception so it can be logged with a stack. The
        /// exception is passed on to showResult only when AppleErrorInfo is non-empty; otherwise
        /// null goes in its place.
        /// </summary>
        private static async Task showErrorResult(AppleAccessResult exportResult, bool forWeb=false)
        {
            Exception ex = new Exception(exportResult.Message);
            Log.Exception(TAG, $"handleExportingResult", ex);
            await showResult(exportResult.Code, String.IsNullOrEmpty(exportResult.AppleErrorInfo) ? null : ex, string.Empty, forWeb);
        }

        /// <summary>
        /// Checks run in order and the first failure wins, returning its code with null data.
        /// First, data whose pushProvisoining is false gives
        /// APPLE_ACCESS_DATA_EXISTED_PROVISIONING. Next, null or empty data gives
        /// APPLE_ACCESS_DATA_IS_NOT_EXISTED. Then a missing user for credential.UserID gives
        /// APPLE_ACCESS_GET_USER_PROFILE_FAILED. Only on SUCCESS is a thumbnail attached and the
        /// data converted with ToModel(user).
        /// </summary>
        public static async Task<(AppleAccessCode code, cyrodor.wallet.internalCore.Models.AppleAccessData accessData)> validAndProcessData(cyrodor.Access.Models.AppleAccessData appleAccessData, BuildingAccess credential)
        {
            //apple accesss data, but not push pass to wallet
            if (appleAccessData != null && !appleAccessData.pushProvisoining)
            {
                Log.Debug(TAG, $"handleProvisioningResult: {AppleAccessCode.APPLE_ACCESS_DATA_EXISTED_PROVISIONING}");
                // Before returning, the credential's Apple Access status is updated with false
                // through the building-access manager.
                await cyrodor.DataManager.GetBuildingAccessManager().updateAppleAccessStatusAfterExporting(credential, false);
                return (AppleAccessCode.APPLE_ACCESS_DATA_EXISTED_PROVISIONING, null);
            }
            if (appleAccessData == null || !appleAccessData.isExistedData())
            {
                Log.Debug(TAG, $"handleProvisioningResult: {AppleAccessCode.APPLE_ACCESS_DATA_IS_NOT_EXISTED}");
                return (AppleAccessCode.APPLE_ACCESS_DATA_IS_NOT_EXISTED, null);
            }

            //check if user is existed
            var user = cyrodor.DataManager.GetUserManager().Get(credential.UserID);
            if (user == null)
            {
                Log.Debug(TAG, $"handleProvisioningResult: {AppleAccessCode.APPLE_ACCESS_GET_USER_PROFILE_FAILED}");
                return (AppleAccessCode.APPLE_ACCESS_GET_USER_PROFILE_FAILED, null);
            }
            // Runs before ToModel, so passThumbnailImage is already set on the data being
            // converted.
            await addThumbnailImage(credential, appleAccessData);
            return (AppleAccessCode.SUCCESS,  appleAccessData.ToModel(user));
        }

        /// <summary>
        /// Downloads the credential's Apple Access image and writes its full path into
        /// appleAccessData.passThumbnailImage, which changes the caller's object.
        /// </summary>
        public static async Task addThumbnailImage(BuildingAccess credential, cyrodor.Access.Models.AppleAccessData appleAccessData)
        {
            var mediaFile = await cyrodor.DataManager.GetMediaManager().downloadAppleAccessImage(credential);
            var thumbnailImagePath = string.Empty;
            if (mediaFile != null && mediaFile.FileValid(true))
            {
                thumbnailImagePath = mediaFile.GetFullPath();
            }
            // Also catches a valid file whose full path comes back empty. Either way the bundled
            // img_no_image.png name is used, so the field is never left empty.
            if (thumbnailImagePath.IsNullOrEmpty())
            {
                thumbnailImagePath = "img_no_image.png";
            }
            Log.Debug(TAG, $"addThumbnailImage image full path: {thumbnailImagePath}");
            appleAccessData.passThumbnailImage = thumbnailImagePath;
        }

        /// <summary>
        /// Returns the converted pass data on SUCCESS. On any other code it shows that code through
        /// showResult and returns null, so callers treat null as already reported to the user.
        /// </summary>
        public static async Task<cyrodor.wallet.internalCore.Models.AppleAccessData> handleProvisioningResult(cyrodor.Access.Models.AppleAccessData appleAccessData, BuildingAccess credential)
        {
            var (appleAccessCode, appleAccessDataResult) = await validAndProcessData(appleAccessData, credential);
            if(appleAccessCode == AppleAccessCode.SUCCESS)
            {
                Log.Debug(TAG, $"=== AppleAccessData === {appleAccessData.provisioningCredentialIdentifier} | {appleAccessData.sharingInstanceIdentifier} | {appleAccessData.cardConfigurationIdentifier}");
                return appleAccessDataResult;
            }

            await showResult(appleAccessCode);
            return null;
        }

        /// <summary>
        /// Picks the message and icon by export kind: Apple Access, with a web or in-app text, or
        /// VAS. The web flow uses YES/LATER buttons and no extra callback. The in-app flows use
        /// ACCEPT/LATER with a callback that re-checks the credential.
        /// </summary>
        public static async Task<bool> confirmBeforeExport(long credentialId, bool isAppleAccess = false, bool forWeb = false)
        {
            var message = string.Empty;
            var icon = "";
            if (isAppleAccess)
            {
                message = forWeb ? TranslationData.WEB_PROVISIONING_CONFIRMATION : TranslationData.EXPORT_APPLE_ACCESS_CONFIRMATION;
                icon = "ic_apple_wallet.png";
            }
            else
            {
                message = TranslationData.EXPORT_VAS_CONFIRMATION;
                icon = "ic_apple_vas.png";
            }

            return await Loading.ConfirmAsync(message, null,
            forWeb ? TranslationData.YES : TranslationData.ACCEPT, TranslationData.LATER, true, false, false, true,
            icon, forWeb ? null : new Func<PopupResult, Task<bool>>(async isConfirm =>
            {
                // The credential may not be stored locally yet. In that case the callback shows a
                // downloading-data warning and returns false.
                if (await cyrodor.DataManager.GetBuildingAccessManager().GetAsync(credentialId) == null)
                {
                    await com.cyrodor.Access.UI.Utils.Toast.Warning(TranslationData.INFORMATION, TranslationData.DOWNLOADING_CREDENTIAL_DATA);
                    Log.Debug(TAG, "confirmBeforeExport, the credential is not existed");
                    return false;
                }
                return true;
            }));
        }

        /// <summary>
        /// Not async, so the try/catch only catches exceptions thrown while starting fetchById. A
        /// fault inside the returned task reaches whoever awaits it. When starting fails, a
        /// completed task with null is returned.
        /// </summary>
        public static Task<BuildingAccess> fetchAppleAccessStatus(BuildingAccess credential, CancellationToken cancellationToken = default)
        {
            try
            {
                return cyrodor.DataManager.GetBuildingAccessManager().fetchById(credential, cancellationToken);
            }
            catch (Exception ex)
            {
                Log.Exception(TAG, $"fetchAppleAccessStatus", ex);
            }

            return Task.FromResult(default(BuildingAccess));
        }

        /// <summary>
        /// Cancels the local token and also tells the wallet core to cancel its own work. Only
        /// runAppleAccess wires this in; requestWebProvisioning cancels just the token.
        /// </summary>
        static void onCancelRequest(CancellationTokenSource cts)
        {
            cts.Cancel();
            getInternalCore().onCancel();
        }

        /// <summary>
        /// Work proceeds only when labeledLoadingAlert returns true. A null response counts as
        /// EXPORT_FAILED. The outcome is always shown with forWeb true, and any non-success outcome
        /// is also logged with its AppleErrorInfo.
        /// </summary>
        public static async Task requestWebProvisioning(BuildingAccess credential)
        {
            await TaskRunner.RunAndHandleError(async () =>
            {
                using (var cts = new CancellationTokenSource())
                {
                    if (await UserDialog.labeledLoadingAlert(TranslationData.CARD_EXPORT_TO_APPLE_ACCESS_TITLE_EXPLANATION, TranslationData.PLEASE_WAIT, () => cts.Cancel()))
                    {
                        var data = await getInternalCore().requestWebProvisioning(credential, cts.Token);
                        await showResult(data?.Code ?? AppleAccessCode.EXPORT_FAILED, null, "", true);
                        if ((data?.Code ?? AppleAccessCode.EXPORT_FAILED) != AppleAccessCode.SUCCESS)
                        {
                            Log.Exception(TAG, $"requestWebProvisioning", $"data?.AppleErrorInfo {data?.AppleErrorInfo}");
                        }
                    }
                }
            }, 
            async ex =>
            {
                Log.Exception(TAG, $"requestWebProvisioning", ex);
                await showResult(AppleAccessCode.EXPORT_FAILED, ex, "", true);
                return true;
            });
        }

        /// <summary>
        /// Flow: export through the wallet core, reload the credential, fetch its pass data, check
        /// it, then add the pass. Each branch ends in handleExportingResult or showResult.
        /// onPassesOverLimit, when given, replaces the normal error display for limitation
        /// exceptions.
        /// </summary>
        public static async Task runAppleAccess(long credentialId, Func<Task> onPassesOverLimit = null)
        {
            await TaskRunner.RunAndHandleError(async () =>
            {
                using (var cts = new CancellationTokenSource())
                {
                    if (await UserDialog.labeledLoadingAlert(TranslationData.CARD_EXPORT_TO_APPLE_ACCESS_TITLE_EXPLANATION, TranslationData.PLEASE_WAIT, () => onCancelRequest(cts)))
                    {
                        var result = await getInternalCore().exportCredentialToAppleAccess(credentialId, cts.Token);
                        // A null result fails this check and falls through to
                        // handleExportingResult(null), which only logs a force cancel.
                        if (result?.Code == AppleAccessCode.SUCCESS)
                        {
                            var credential = await cyrodor.DataManager.GetBuildingAccessManager().GetAsync(credentialId);
                            var appleAccessData = await getInternalCore().getAppleAccessData(credential.ID, credential.UserID);
                            // With no pass data, the export result, which is SUCCESS here, is
                            // reported through handleExportingResult without adding a pass.
                            if (appleAccessData == null)
                            {
                                await handleExportingResult(result);
                            }
                            else
                            {
                                // The as cast gives null when the returned object is not the
                                // Access model type. validAndProcessData then returns
                                // APPLE_ACCESS_DATA_IS_NOT_EXISTED, which handleProvisioningResult
                                // shows before returning null.
                                var ac = await handleProvisioningResult(appleAccessData as cyrodor.Access.Models.AppleAccessData, credential);
                                if (ac != null)
                                {
                                    // The add-pass outcome is stored on the export result, so the
                                    // success message goes out only after the pass has been added.
                                    result.AddPassLibraryResult = await AppleAccess.AppleAccessHelper.getInstance().AddPass(ac);

                                    if (result.AddPassLibraryResult == AppleAccessCode.SUCCESS)
                                    {
                                        await handleExportingResult(result);
                                    }
                                    else
                                    {
                                        // An add-pass failure goes straight to showResult,
                                        // bypassing handleExportingResult's delay, dontShowError
                                        // filter and power-saver deferral.
                                        await showResult(result.AddPassLibraryResult);
                                    }
                                }
                            }
                        }
                        else
                        {
                            await handleExportingResult(result);
                        }
                    }
                }
            }, 
            async ex =>
            {
                Log.Exception(TAG, $"runAppleAccess", ex);
                var isForceCancel = typeof(ThreadInterruptedException).IsInstanceOfType(ex);
                // A limitation exception with a callback first dismisses the loading alert, then
                // hands control to onPassesOverLimit instead of showing an error.
                if (onPassesOverLimit != null && ExceptionHandlerFactory.getInstance().isLimitationException(ex))
                {
                    await UserDialog.dismissLoadingAlert();
                    await onPassesOverLimit();
                    return true;
                }
                else if(ExceptionHandlerFactory.getInstance().IsDeviceNoneLocked(ex))
                {
                    await Toast.Warning(TranslationData.ERROR_IOS_DEVICE_NONE_LOCKED, ERROR_TOAST_TIMEOUT);
                }
                else
                {
                    // A force cancel is shown as FORCE_CANCEL_PROVISIONING_TASK with no exception.
                    // Anything else is shown as EXPORT_FAILED together with the exception.
                    await showResult(ex != null && isForceCancel ? AppleAccessCode.FORCE_CANCEL_PROVISIONING_TASK : AppleAccessCode.EXPORT_FAILED, isForceCancel ? null : ex);
                }
                return true;
            });
        }

        /// <summary>
        /// Returns true only when all six conditions hold. credential must be non-null. A null user
        /// makes both user checks false, so the result is false; a user whose Status is "F" or
        /// whose UserStatus is "REJECTED" also yields false.
        /// </summary>
        public static bool checkSupportWebProvisioning(BuildingAccess credential, User user)
        {
            var supportAppleAccessChannel = credential.CardSystem.IsSupportAppleAccess();
            // The comparison with false makes a null user give false rather than null.
            var isNotPendingUser = user?.Status.Equals("F") == false;
            var isNotDeclinedUser = user != null ? !"REJECTED".Equals(user.UserStatus) : false;
            var isCredentialDateValid = !credential.IsExpired();
            var isAppleAccessOverLimit = credential.IsAppleAccessOverLimit();
            var isLicenseAgreementValid = !credential.IsAppleAccessLicenseInvalid();

            Log.Debug(TAG, $"checkSupportWebProvisioning - credential.ID:{credential.ID}");
            Log.Debug(TAG, $"checkSupportWebProvisioning - supportAppleAccessChannel:{supportAppleAccessChannel}");
            Log.Debug(TAG, $"checkSupportWebProvisioning - isNotPendingUser: {isNotPendingUser}");
            Log.Debug(TAG, $"checkSupportWebProvisioning - isNotDeclinedUser: {isNotDeclinedUser}");
            Log.Debug(TAG, $"checkSupportWebProvisioning - isCredentialDateValid: {isCredentialDateValid}");
            Log.Debug(TAG, $"checkSupportWebProvisioning - isAppleAccessOverLimit:{isAppleAccessOverLimit}");
            Log.Debug(TAG, $"checkSupportWebProvisioning - isLicenseAgreementValid:{isLicenseAgreementValid}");
            Log.Debug(TAG, $"=============================================================");

            return (supportAppleAccessChannel && isNotPendingUser && isNotDeclinedUser && isCredentialDateValid 
                && !isAppleAccessOverLimit) 
                && isLicenseAgreementValid;
        }

    }
}
