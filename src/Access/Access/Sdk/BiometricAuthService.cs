using System;
using System.Threading.Tasks;
using AccessControl;
using Xamarin.Forms;
using com.cyrodor.wallet.sdk.lib.Const;

namespace Access.Sdk
{
    public partial class BiometricAuthService : CancellableSessionBase, IDeviceCapability, ISessionService
    {
        private static BiometricAuthService instance2;

        public static IDeviceCapability instance() => instance2 ?? (instance2 = new BiometricAuthService());

        /// <summary>
        /// True if either fingerprint or face unlock is available.
        /// </summary>
        public bool isSupport() => platformService.AllowTouchID() || isFace();

        public bool isFace() => platformService.IsFaceID();

        /// <summary>
        /// Any parse error in the native result is reported as Cancelled rather than a distinct
        /// failure; a parsed code other than SUCCESS is reported as Cancelled for a user cancel
        /// and as Failed otherwise.
        /// </summary>
        public async Task<AuthResult> verify(string title, string message, bool vibrateWhenFailed) => await ErrorCodeMapper.asAsync<AuthResult>((completeAction) =>
        {
            App.Logging.AsyncWorker.GetInstance().AuthenticateBiometric(message, title, (result) =>
            {
                var (code, error) = JsonParser.parseData<SWDKErrorCode>(result);
                if (error != null)
                {
                    completeAction(AuthResult.Cancelled, null);
                    return;
                }

                completeAction(code == SWDKErrorCode.SUCCESS ? AuthResult.Success : code == SWDKErrorCode.PASSCODE_CANCELLED ? AuthResult.Cancelled : AuthResult.Failed, null);
            });
        });

        public void dispose()
        {
            platformService.StopListening();
        }

        /// <summary>
        /// Resolved once as the global instance when the service is constructed, so the platform
        /// implementation must be registered before instance() is first called.
        /// </summary>
        private readonly Platform.IBiometricService platformService = DependencyService.Get<Platform.IBiometricService>(DependencyFetchTarget.GlobalInstance);
    }
}
