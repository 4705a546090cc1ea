/*
 * Turns a server error code into a reaction in the app: a toast, a logout or a modal page.
 * CodeActions scans a static table that pairs lists of codes with handlers, awaits the first
 * handler whose list holds the error's code, and passes its bool result back to the caller. A code
 * with no entry gets a generic error toast showing the server's own message. Several handlers
 * return true, while InvalidMobile, SameUserName and UserNoSecurityQuestion return false.
 */
using com.cyrodor.Access.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;

namespace DorroZo.App.utils
{
    public static partial class ServerUtils
    {
        /// <summary>
        /// Keys are List instances, so the dictionary compares them by reference and cannot be
        /// looked up by code. CodeActions scans the lists instead. For example, ERROR_OTP_EXPIRED
        /// is found in the long list and goes to the delegate paired with it. A code added to two
        /// lists would go to whichever list the enumeration reaches first.
        /// </summary>
        static readonly IDictionary<IList<ErrorCodes>, System.Func<ErrorInfo, Task<bool>>> ERROR_ACTIONS = new Dictionary<IList<ErrorCodes>, System.Func<ErrorInfo, Task<bool>>>()
        {
            {new List<ErrorCodes>(){ErrorCodes.ERROR_SAME_USERNAME}, SameUserName},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_USERNAME_HAVE_RESET}, UserResetted},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_OTP_WRONG}, WrongOtp},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_PASSWORD_WRONG}, WrongPassword},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_RETRICTED_IP}, RestrictedIp},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_PARAMS_INVALID}, ParamsInvalid},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_DECODE_HEX_FAIL}, DecodeHex},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_FASTSCP_PUBLIC_KEY_EMPTY}, FastscpKey},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_INVALID_TICKET, ErrorCodes.ERROR_TICKET_NOT_FOUND, ErrorCodes.ERROR_DECODE_HOPT_FAIL, ErrorCodes.ERROR_CHANGE_CRED_TYPE_NO_OTP_REQUIRED, ErrorCodes.ERROR_OTP_MAX_EXPIRED, ErrorCodes.ERROR_SERVER_NOT_RESPONDING, ErrorCodes.ERROR_OTP_EXPIRED, ErrorCodes.ERROR_OTP_REQUIRED, ErrorCodes.ERROR_DECODE_HOPT_KEY_FAIL, ErrorCodes.ERROR_DECRYPT_HOTP_KEY_FAIL, ErrorCodes.ERROR_OTP_NOT_REQUIRED, ErrorCodes.ERROR_OTP_MAXIMUM_LIMIT, ErrorCodes.ERROR_ENCRYPT_HOTP_KEY_FAIL, ErrorCodes.ERROR_ENCRYPT_HOTP_FAIL, ErrorCodes.ERROR_INVALID_TYPE, ErrorCodes.ERROR_INVALID_LANGUAGE_ISO_CODE, ErrorCodes.ERROR_INVALID_COUNTRY_ISO_CODE, ErrorCodes.ERROR_INVALID_LOCALE, ErrorCodes.ERROR_INVALID_USERNAME_FIRST_LETTER, ErrorCodes.ERROR_SAFEID_INVALID_ADD_SERIALNUMBER, ErrorCodes.ERROR_SAFEID_INVALID_RECEIPT_NUMBER, ErrorCodes.ERROR_SAFEID_INVALID_REPORT_CODE, ErrorCodes.ERROR_SAFEID_INVALID_RENAME_SERIALNUMBER, ErrorCodes.ERROR_SAFEID_DEVICE_ALREADY_LOGGED_IN_SESSION, ErrorCodes.ERROR_INVALID_PASSWORD}, GeneralError},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_INVALID_TOKEN}, CommonError},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_INVALID_USERNAME_MOBILE, ErrorCodes.ERROR_MISSING_MOBILE_NO, ErrorCodes.ERROR_INVALID_MOBILE_NO}, InvalidMobile},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_INVALID_SMS}, InvalidSms},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_MAXIMUM_DEVICE_REACHED}, DeviceLimitReached},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_VERSION_NOT_SUPPORTED}, VersionError},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_SERVER_CERT_FAILED}, ServerCertFailed},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_NOT_FOUND}, NotFound},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_INVALID_SESSION}, InvalidSession},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_USER_NO_SECURITY_QUESTION}, UserNoSecurityQuestion},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_NOT_VERIFIED}, NotVerified},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_SESSION_EXPIRED}, SessionExpired},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_INVALID_HOTP}, InvalidHotp},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_DECRYPT_HOPT_FAIL}, DecryptHotpFail},
            {new List<ErrorCodes>(){ErrorCodes.ERROR_INVALID_SAFEID}, InvalidSafeId}
        };

        public static async Task<bool> CodeActions(ErrorInfo error, bool force = false)
        {
            // A null error or a null ErrorCodeEnum gives false at once, with no toast.
            ErrorCodes? errorCode = error?.ErrorCodeEnum;
            if (errorCode == null) return false;
            // Linear scan over every key list, so lookup cost grows with the number of entries.
            foreach (var enums in ERROR_ACTIONS.Keys)
            {
                if (enums.Contains((ErrorCodes)errorCode))
                {
                    // Indexing with the same List object found in the scan matches by reference,
                    // so this lookup succeeds.
                    return await ERROR_ACTIONS[enums](error);
                }
            }
            // Fallback for codes in no list: a generic error toast with the server's message, then
            // false.
            _ = await Toast.Error(0, TranslationData.ERROR, error.ErrorMessage);
            return false;
        }
        static async Task<bool> InvalidMobile(ErrorInfo err)
        {
            // Builds the capitalized label from the premOption entry keyed by
            // UsernameChangeIntroPage.MOBILE and puts it into the two translated templates below.
            var English_username = NavigationHelper.Caplitalize(com.cyrodor.Access.CoreUtils.utils.CommonUtils.DBCachUtil.mFunctResource.premOption[UsernameChangeIntroPage.MOBILE]);
            var translated_textInvalid = string.Format(TranslationData.Translate(TranslationData.INVALID_USERNAME_ME), English_username);
            var translated_missing = string.Format(TranslationData.Translate(TranslationData.MISSING_ME), English_username);
            // Only these three codes reach this method through the table. Any other code shows no
            // toast but still returns false.
            switch (err.ErrorCodeEnum)
            {
                case ErrorCodes.ERROR_INVALID_USERNAME_MOBILE:
                    _ = await Toast.Error(0, TranslationData.ERROR, translated_textInvalid);
                    break;
                case ErrorCodes.ERROR_MISSING_MOBILE_NO:
                    _ = await Toast.Error(0, TranslationData.ERROR, translated_missing);
                    break;
                case ErrorCodes.ERROR_INVALID_MOBILE_NO:
                    // The invalid-number case passes the TranslationData constant straight to the
                    // toast, without Translate or the label.
                    _ = await Toast.Error(0, TranslationData.ERROR, TranslationData.INVALID_MOBILE_NO);
                    break;
            }
            // Each case returns false, whatever toast was shown.
            return false;
        }

        static async Task<bool> SameUserName(ErrorInfo err)
        {
            var translated_text = string.Format(TranslationData.Translate(TranslationData.ERROR_SAME_USERNAME));
            // Label for the username option, capitalized and inserted into the SAMEUSERNAME
            // template as the toast body.
            var Caplitalizedsame = NavigationHelper.Caplitalize(com.cyrodor.Access.CoreUtils.utils.CommonUtils.DBCachUtil.mFunctResource.premOption[RequestChangePage.TYPE_USERNAME]);
            var translated_textFind = string.Format(TranslationData.Translate(TranslationData.SAMEUSERNAME), Caplitalizedsame);
            // The toast stays until dismissed and has an upper-cased EXPLORE button that calls
            // InvokeExplore. ContinueWith discards the toast's result, so this await waits for
            // that continuation.
            await Toast.Error(0, translated_text, translated_textFind, buttonText: TranslationData.EXPLORE.ToUpper(), autoHide: false, buttonAction: delegate { ServerUtils.InvokeExplore(); return System.Threading.Tasks.Task.CompletedTask; }).ContinueWith(_ => { /* ignore the result */ });
            return false;
        }
        static async Task<bool> UserResetted(ErrorInfo err)
        {
            // Each handler passes its own number as the first argument. UserResetted and
            // UserNoSecurityQuestion also pass true as a fourth argument.
            _ = await Toast.Error(123, TranslationData.ERROR, TranslationData.ERROR_USERNAME_HAVE_RESET, true);
            return true;
        }
        static async Task<bool> WrongOtp(ErrorInfo err)
        {
            _ = await Toast.Error(137, TranslationData.ERROR, TranslationData.ERROR_OTP_WRONG);
            return true;
        }
        static async Task<bool> InvalidHotp(ErrorInfo err)
        {
            // Shows the same wrong-OTP message as WrongOtp, but with number 621. DecryptHotpFail
            // below uses 622.
            _ = await Toast.Error(621, TranslationData.ERROR, TranslationData.ERROR_OTP_WRONG);
            return true;
        }
        static async Task<bool> DecryptHotpFail(ErrorInfo err)
        {
            _ = await Toast.Error(622, TranslationData.ERROR, TranslationData.ERROR_OTP_WRONG);
            return true;
        }
        static async Task<bool> WrongPassword(ErrorInfo err)
        {
            _ = await Toast.Error(122, TranslationData.ERROR, TranslationData.ERROR_PASSWORD_WRONG);
            return true;
        }
        static async Task<bool> RestrictedIp(ErrorInfo err)
        {
            _ = await Toast.Error(240, TranslationData.ERROR, TranslationData.ERROR_RETRICTED_IP);
            return true;
        }
        static async Task<bool> ParamsInvalid(ErrorInfo err)
        {
            _ = await Toast.Error(242, TranslationData.ERROR, TranslationData.ERROR_PARAMS_INVALID);
            return true;
        }
        static async Task<bool> DecodeHex(ErrorInfo err)
        {
            _ = await Toast.Error(432, TranslationData.ERROR, TranslationData.DECODE_HEX_ERROR);
            return true;
        }
        static async Task<bool> FastscpKey(ErrorInfo err)
        {
            _ = await Toast.Error(433, TranslationData.ERROR, TranslationData.FASTSCP_PUBLIC_KEY_EMPTY);
            return true;
        }

        static async Task<bool> UserNoSecurityQuestion(ErrorInfo err)
        {
            // Unlike most single-toast handlers, this one returns false after its toast.
            _ = await Toast.Error(561, TranslationData.ERROR, TranslationData.ERROR_USER_NO_SECURITY_QUESTION, true);
            return false;
        }

        static async Task<bool> CommonError(ErrorInfo err)
        {
            // The handler for ERROR_INVALID_TOKEN shows the invalid-token message with number 130.
            _ = await Toast.Error(130, TranslationData.ERROR, TranslationData.ERROR_INVALID_TOKEN);
            return true;
        }

        static async Task<bool> DeviceLimitReached(ErrorInfo error)
        {
            _ = await Toast.Error(141, TranslationData.ERROR, TranslationData.MAXIMUM_DEVICE_REACHED);
            return true;
        }

        static async Task<bool> SessionExpired(ErrorInfo err)
        {
            // Logs out with no toast. The method contains no await, so it runs synchronously and
            // completes with true.
            global::com.cyrodor.Access.App.Nav.LogOut();
            return true;
        }

        /// <summary>
        /// Shows nothing, so CodeActions returns true for ERROR_NOT_FOUND without any message.
        /// NotVerified behaves the same way.
        /// </summary>
        static async Task<bool> NotFound(ErrorInfo err)
        {
            return true;
        }

        static async Task<bool> NotVerified(ErrorInfo err)
        {
            return true;
        }

        static async Task<bool> VersionError(ErrorInfo err)
        {
            var nav = global::com.cyrodor.Access.App.Nav;
            // RunSafe starts the modal push without awaiting it. The call below, which closes
            // popups, is then awaited, so the two steps can overlap.
            global::com.cyrodor.Access.TaskHelper.RunSafe(async () => await nav.PushModalAsync(new VersionErrorPage(), true, true), null);
            await nav.ClosePopupsAsync(true);
            return true;
        }

        static async Task<bool> ServerCertFailed(ErrorInfo err)
        {
            var nav = global::com.cyrodor.Access.App.Nav;
            // Same pattern as VersionError. It starts an ErrorBase modal with the
            // server-certificate title and description and false as its third argument, then
            // awaits the closing of popups.
            global::com.cyrodor.Access.TaskHelper.RunSafe(async () => await nav.PushModalAsync(new ErrorBase(TranslationData.SERVER_CERT_FAILED, TranslationData.SERVER_CERT_FAILED_DESC, false), true, true), null);
            await nav.ClosePopupsAsync(true);
            return true;
        }
    }
}
