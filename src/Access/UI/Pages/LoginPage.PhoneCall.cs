using System;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Server;
using com.cyrodor.wallet.core.Models;
using Cyteno.Core.Extensions;
using Platform;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The sign-in by phone call of the login page (used by LoginPage.ProcessMakeCall and
    /// StartTimerUpdateMakeCallView): the call is requested through the SDK's account service,
    /// the captcha the server may ask for first is shown in the captcha popup, and the call's
    /// state is asked of the authentication manager.
    /// </summary>
    public abstract partial class LoginPage
    {
        /// <summary>
        /// Asks the server to call the phone number typed in, with the captcha answer when one was
        /// typed. The server either places the call or asks for a captcha first (StepCaptcha, its
        /// image and key in captchaResult).
        /// </summary>
        protected async Task<PhoneCallChallenge> RequestPhoneCallForCaptcha(CancellationToken cancellationToken, string captchaCode = null)
        {
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                var call = await authService.requestPhoneCallForOtpCode(getInputEmailPhone(), captchaCode, true);
                if (call == null)
                {
                    return new PhoneCallChallenge { status = AuthTwoFAResult.None, apiError = new ApiException(-1, TranslatorUtils.Resources.TranslationData.REQUEST_SENT_ERROR) };
                }
                var needsCaptcha = !call.base64Image.IsNullOrEmpty();
                return new PhoneCallChallenge
                {
                    status = needsCaptcha ? AuthTwoFAResult.StepCaptcha : AuthTwoFAResult.StepCall,
                    callResult = call,
                    captchaResult = new CaptchaChallenge
                    {
                        Result = needsCaptcha ? call.base64Image : null,
                        ResultSound = call.base64Voice,
                        Key = call.key
                    }
                };
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                LogException(ex, nameof(RequestPhoneCallForCaptcha));
                return new PhoneCallChallenge { status = AuthTwoFAResult.None, apiError = ex as ApiException ?? new ApiException(-1, ex.Message) };
            }
        }

        /// <summary>
        /// Requests the sign-in call to the phone number with the captcha's key and code; the
        /// kinds of request sent and, in the same order, what the server answered to each. Null
        /// when the server refused it.
        /// </summary>
        protected async Task<PhoneCallRequest> RequestPhoneCall(string phoneNumber, string captchaCode, long captchaKey, bool isLogin)
        {
            var result = isLogin
                ? await ManagerRegistry.Authentication.requestCallOtpToLogin(phoneNumber, captchaKey, captchaCode)
                : await ManagerRegistry.Authentication.requestCallOtpToActive(phoneNumber, captchaKey, captchaCode);
            if (result == null || !result.success)
            {
                return null;
            }
            return new PhoneCallRequest
            {
                TypeRequest = new string[] { AuthenType.Call.ToString() },
                Requests = new object[] { result }
            };
        }

        /// <summary>
        /// The server side of the call sign-in: S.Api asks whether the call was answered,
        /// S.Server signs the phone in with the answered call.
        /// </summary>
        protected static class S
        {
            public static CallApi Api { get; } = new CallApi();
            public static CallServer Server { get; } = new CallServer();
        }
    }

    /// <summary>
    /// The step of the sign-in the server asks for next.
    /// </summary>
    public enum AuthTwoFAResult
    {
        None,
        StepCall,
        StepCaptcha
    }

    /// <summary>
    /// The captcha the server asks for: its image and sound (Base64) and its key.
    /// </summary>
    public class CaptchaChallenge
    {
        public string Result { get; set; }
        public string ResultSound { get; set; }
        public long Key { get; set; }
    }

    /// <summary>
    /// The answer to a request for the sign-in call.
    /// </summary>
    public class PhoneCallChallenge
    {
        public AuthTwoFAResult status { get; set; }
        public CallResultInternal callResult { get; set; }
        public CaptchaChallenge captchaResult { get; set; }
        public ApiException apiError { get; set; }
    }

    public class PhoneCallRequest
    {
        public string[] TypeRequest { get; set; }
        public object[] Requests { get; set; }
    }

    public enum AuthenType
    {
        Call
    }

    /// <summary>
    /// The identity a sign-in is made for: the phone number, and once the call was answered the
    /// call's identity and challenge signature.
    /// </summary>
    public class AuthenForm
    {
        public string Identity { get; private set; }
        public string CallIdentity { get; private set; }
        public string ChallengeSignature { get; private set; }
        public AuthenType Type { get; private set; }

        public static AuthenForm CreateFromType(AuthenType type, string identity)
        {
            return new AuthenForm { Identity = identity, Type = type };
        }

        public static AuthenForm Create(string identity, string callIdentity, string challengeSignature, AuthenType type)
        {
            return new AuthenForm { Identity = identity, CallIdentity = callIdentity, ChallengeSignature = challengeSignature, Type = type };
        }
    }

    public class CallActiveResponse
    {
        public string Identity { get; set; }
        public string ChallengeSignature { get; set; }
    }

    public class CallActiveResult
    {
        public ApiException error { get; set; }
        public CallActiveResponse response { get; set; }
    }

    public class CallApi
    {
        // The status of a call the user answered.
        public const string CALL_COMPLETED = "completed";

        /// <summary>
        /// Whether the sign-in call to the form's phone number was answered: then the response
        /// carries the call's identity and its id as the challenge signature; while it is not,
        /// neither an error nor a response.
        /// </summary>
        public async Task<CallActiveResult> CheckCallActive(AuthenForm form, string sid)
        {
            try
            {
                var status = await ManagerRegistry.Authentication.GetCallStatus(form.Identity, sid);
                if (status == null)
                {
                    return new CallActiveResult { error = new ApiException(-1, TranslatorUtils.Resources.TranslationData.REQUEST_SENT_ERROR) };
                }
                if (string.Equals(status.status, CALL_COMPLETED, StringComparison.OrdinalIgnoreCase))
                {
                    return new CallActiveResult { response = new CallActiveResponse { Identity = form.Identity, ChallengeSignature = sid } };
                }
                return new CallActiveResult();
            }
            catch (Exception ex)
            {
                return new CallActiveResult { error = ex as ApiException ?? new ApiException(-1, ex.Message) };
            }
        }
    }

    public class CallServer
    {
        /// <summary>
        /// Signs the phone number in with the answered call's challenge signature (the SDK's
        /// one-time code sign-in).
        /// </summary>
        public Task<Account> doLogin(AuthenForm form)
        {
            return global::Access.Sdk.ServiceLocator.get<global::Access.Sdk.IAccountService>().verifyOtp(form.Identity, form.ChallengeSignature);
        }
    }

    /// <summary>
    /// The captcha popup of the sign-in call: the captcha page with the buttons' results.
    /// </summary>
    public class ChallengeCallPopupPage : CaptchaVerificationPupUpPage
    {
        public const int BUTTON_NEGATIVE = 0;
        public const int BUTTON_POSITIVE = 1;

        public ChallengeCallPopupPage(string phoneNumber, com.cyrodor.Access.Models.Captcha captcha) : base(phoneNumber, captcha)
        {
        }
    }

    /// <summary>
    /// What the user did in the challenge popup: the button and the text typed in.
    /// </summary>
    public class ChallengeCallDialogResult
    {
        public int Action { get; set; }
        public string Data { get; set; }
    }

    public static class ChallengeCallPopupExtensions
    {
        /// <summary>
        /// Shows the captcha (image, sound and key) in the challenge popup and waits for it to
        /// close: positive with the typed text, negative when nothing was typed.
        /// </summary>
        public static async Task<ChallengeCallDialogResult> ShowChallengeCallPopupPage(this INavigation navigation, string title, string message, string image, string sound, long key, string hint, string phoneNumber, bool showSound, Color color)
        {
            var page = new ChallengeCallPopupPage(phoneNumber, new com.cyrodor.Access.Models.Captcha { base64Image = image, base64Voice = sound, key = key });
            await PopupNavigation.Instance.PushAsync(page);
            var text = await page.Result;
            return new ChallengeCallDialogResult
            {
                Action = text.IsNullOrEmpty() ? ChallengeCallPopupPage.BUTTON_NEGATIVE : ChallengeCallPopupPage.BUTTON_POSITIVE,
                Data = text
            };
        }
    }
}
