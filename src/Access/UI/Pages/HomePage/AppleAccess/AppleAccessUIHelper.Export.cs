using System;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.internalCore.Models;
using com.cyrodor.wallet.internalCore.Services.Contracts;

namespace com.cyrodor.Access.UI.Pages.HomePage.AppleAccess
{
    // The helpers AppleAccessUIHelper calls: the export's loading alert, the wallet service calls
    // in the form the helper makes them, the pass library and the exception checks.
    public static partial class AppleAccessUIHelper
    {
        /// <summary>
        /// The busy popup of the export (Loading): shown with the title, onCancel runs when the
        /// user cancels it; true when this call opened it.
        /// </summary>
        static class UserDialog
        {
            public static Task<bool> labeledLoadingAlert(string title, string message, Action onCancel)
            {
                Cyteno.Core.Services.Log.Debug(TAG, $"{title}: {message}");
                return Loading.Show(title, false, onCancel);
            }

            public static Task dismissLoadingAlert()
            {
                return Loading.Hide();
            }
        }

        /// <summary>
        /// Tells the export's failures apart by the service error code in their message.
        /// </summary>
        class ExceptionHandlerFactory
        {
            private static readonly ExceptionHandlerFactory instance = new ExceptionHandlerFactory();

            public static ExceptionHandlerFactory getInstance()
            {
                return instance;
            }

            /// <summary>
            /// The credential reached its limit of devices (service code S0003819E).
            /// </summary>
            public bool isLimitationException(Exception ex)
            {
                return ex?.Message?.Contains("S0003819E") == true;
            }

            /// <summary>
            /// The platform refused because the device has no screen lock.
            /// </summary>
            public bool IsDeviceNoneLocked(Exception ex)
            {
                return ex is System.Security.SecurityException;
            }
        }

        /// <summary>
        /// Exports the credential through the wallet service; cancelling the token cancels the
        /// service's export.
        /// </summary>
        static async Task<AppleAccessResult> exportCredentialToAppleAccess(this IWalletService service, long credentialId, CancellationToken cancellationToken)
        {
            using (cancellationToken.Register(service.onCancel))
            {
                Cyteno.Core.Services.Log.Debug(TAG, $"exportCredentialToAppleAccess {credentialId}");
                return await service.exportCredentialToAppleAccess();
            }
        }

        /// <summary>
        /// The server's Apple Access data of the credential (the SDK's credential service, asked
        /// with the credential's card number).
        /// </summary>
        static async Task<object> getAppleAccessData(this IWalletService service, long credentialId, long userId)
        {
            var credential = await global::Platform.ManagerRegistry.BuildingAccesses.GetAsync(credentialId);
            if (credential == null || credential.UserID != userId) return null;
            return await ((global::AccessControl.CredentialService)global::AccessControl.CredentialService.instance()).getAppleAccessData(credential.CardNumber.ToString());
        }

        /// <summary>
        /// Asks for the web provisioning of the credential: its Apple Access data is fetched and
        /// handed to the wallet service.
        /// </summary>
        static async Task<AppleAccessResult> requestWebProvisioning(this IWalletService service, BuildingAccess credential, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var data = await service.getAppleAccessData(credential.ID, credential.UserID) as Access.Models.AppleAccessData;
            if (data == null || !data.isExistedData())
                return new AppleAccessResult(AppleAccessCode.APPLE_ACCESS_DATA_IS_NOT_EXISTED);

            var user = global::Platform.ManagerRegistry.Users.Get(credential.UserID);
            if (user == null)
                return new AppleAccessResult(AppleAccessCode.APPLE_ACCESS_GET_USER_PROFILE_FAILED);

            return service.addDataForAppleAccess(data.ToModel(user));
        }
    }

    /// <summary>
    /// Adds an exported pass to the phone's wallet through the wallet service.
    /// </summary>
    public class AppleAccessHelper
    {
        private static readonly AppleAccessHelper instance = new AppleAccessHelper();

        public static AppleAccessHelper getInstance()
        {
            return instance;
        }

        public Task<AppleAccessCode> AddPass(com.cyrodor.wallet.internalCore.Models.AppleAccessData data)
        {
            var result = com.cyrodor.wallet.internalCore.InternalCore.get<IWalletService>().addDataForAppleAccess(data);
            return Task.FromResult(result?.Code ?? AppleAccessCode.ADD_PASS_FAILED);
        }
    }
}
