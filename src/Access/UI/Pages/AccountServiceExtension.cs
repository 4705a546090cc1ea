using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.core.Models;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The forms in which the activation page (ActivationVerificationBasePage) asks the SDK's
    /// account service for a new code or a call.
    /// </summary>
    public static class AccountServiceExtension
    {
        /// <summary>
        /// A new activation code for the phone or e-mail: by the account when it has one
        /// (isActiveDevice: for this device), else by the phone number. A captcha back means the
        /// server wants one first.
        /// </summary>
        public static Task<Captcha> resendOtpCode(this global::Access.Sdk.IAccountService service, string phoneOrEmail, string captchaCode, bool hasNotAccountId, bool isActiveDevice)
        {
            if (hasNotAccountId)
            {
                return service.requestNewActivationCodeHasNotAccountId(phoneOrEmail, captchaCode);
            }
            return service.requestNewActivationCode(phoneOrEmail, captchaCode, isActiveDevice);
        }

        /// <summary>
        /// A call that reads the activation code to the phone (not a sign-in's).
        /// </summary>
        public static Task<CallResultInternal> requestPhoneCallForOtpCode(this global::Access.Sdk.IAccountService service, string phoneNumber, string captchaCode = null)
        {
            return service.requestPhoneCallForOtpCode(phoneNumber, captchaCode, false);
        }
    }
}
