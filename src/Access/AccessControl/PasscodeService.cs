/*
 * Maps numeric result codes from a PIN worker and its biometric prompt onto PasscodeAction values,
 * and reads or changes the passcode settings held on the current Configuration. Setting, changing
 * and verifying a passcode switch directly on the worker's returned code, while biometric
 * verification is callback-based and wrapped into a Task. Each operation accepts its own subset of
 * the codes, and any code outside that subset throws InvalidOperationException. Passcode state
 * such as the wrong-attempt count, timeout and touch ID permission is fetched from
 * Configuration.Get().Passcode on every call.
 */
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.HelperUtils;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using System;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Access.Sdk;
using Access.StringResources;
using S = com.cyrodor.Access.HelperUtils.PasscodeType;

namespace AccessControl
{
    public class PasscodeService : CancellableSessionBase, IPasscodeService, ISessionService
    {
        /// <summary>
        /// Numeric codes the worker returns; each operation below handles only some of them.
        /// </summary>
        private const int REG_RESULT_SUCCESS = 1;
        private const int REG_RESULT_INVALID_PIN = 2;
        private const int SETUP_RESULT_SAME_SECRET = 19;
        private const int REG_RESULT_UNAVAILABLE = 20;
        private const int BIOMETRIC_RESULT_UNAVAILABLE = 67;
        private const int BIOMETRIC_RESULT_NOT_ENROLLED = 106;
        private const int REG_RESULT_BLOCKED = 111;
        private const int BIOMETRIC_RESULT_CANCELLED = 124;

        private static PasscodeService instanceInstance;
        public static IPasscodeService instance()
        {
            return instanceInstance ?? (instanceInstance = new PasscodeService());
        }
        readonly App.Logging.AsyncWorker pinService = App.Logging.AsyncWorker.GetInstance();

        public Passcode getPasscode()
        {
            return Configuration.Get().Passcode;
        }

        public PasscodeAction initPasscode(string passcode)
        {
            // Initial setup reuses ChangePasscode with a fixed string-table value as the old
            // passcode; SAME_SECRET is not handled here, so code 19 throws.
            switch (pinService.ChangePasscode(LazyStringTable.Text03(), passcode))
            {
                case REG_RESULT_INVALID_PIN: return PasscodeAction.FAILED;
                case REG_RESULT_UNAVAILABLE: return PasscodeAction.SERVER_ERROR;
                case REG_RESULT_SUCCESS: return PasscodeAction.SUCCESS;
                default: throw new InvalidOperationException();
            }
        }

        public PasscodeAction changePasscode(string oldPasscode, string newPasscode)
        {
            switch (pinService.ChangePasscode(oldPasscode, newPasscode))
            {
                case REG_RESULT_INVALID_PIN: return PasscodeAction.FAILED;
                case REG_RESULT_UNAVAILABLE: return PasscodeAction.SERVER_ERROR;
                case SETUP_RESULT_SAME_SECRET: return PasscodeAction.SAME_SECRET;
                case REG_RESULT_SUCCESS: return PasscodeAction.SUCCESS;
                default: throw new InvalidOperationException();
            }
        }

        public (PasscodeAction, int) verifyPasscode(string passcode)
        {
            // The code comes from the parsed data when present, otherwise from the error's Code;
            // for example data "111" gives BLOCKED.
            var (dataEnc, err) = JsonParser.parseData<string>(pinService.VerifyPasscode(passcode));
            var code = dataEnc != null ? dataEnc.ToInt() : err.Code.ToInt();
            // The current wrong-attempt count is returned with every outcome, not only with
            // failures.
            var wrongCount = getPasscode().WrongCount;
            // The cast to SWDKErrorCode only affects how the code is logged.
            Log.Debug("PasscodeServiceImpl", $"DataEnc = {dataEnc}, err= {err}, code= {(SWDKErrorCode)code}, wrongCount= {wrongCount}");
            switch (code)
            {
                case REG_RESULT_INVALID_PIN: return (PasscodeAction.FAILED, wrongCount);
                case REG_RESULT_SUCCESS: return (PasscodeAction.SUCCESS, wrongCount);
                case REG_RESULT_BLOCKED: return (PasscodeAction.BLOCKED, wrongCount);
                default: throw new InvalidOperationException();
            }
        }

        public int getPasscodeTimeout()
        {
            // MinuteTimeout is narrowed to int for callers.
            return (int)getPasscode().MinuteTimeout;
        }

        public void changePasscodeTimeout(int minute)
        {
            getPasscode().ChangeMinuteTiemout(minute);
        }

        public Task<PasscodeAction> verifyBiometric(string message)
        {
            return ErrorCodeMapper.asAsync<PasscodeAction>(listener =>
            {
                pinService.AuthenticateBiometric(message, LazyStringTable.Text03(), dataEncrypted =>
                {
                    var (data, err) = JsonParser.parseData<string>(dataEncrypted);


                    // A parse error reports FAILED together with the error.
                    if (err != null)
                    {
                        listener(PasscodeAction.FAILED, err);
                        return;
                    }
                    // An unlisted code throws inside the worker's callback rather than being
                    // passed to the listener.
                    switch (data.ToInt())
                    {
                        case REG_RESULT_INVALID_PIN:
                            listener(PasscodeAction.FAILED, null);
                            break;
                        case REG_RESULT_SUCCESS:
                            listener(PasscodeAction.SUCCESS, null);
                            break;
                        case BIOMETRIC_RESULT_UNAVAILABLE:
                            listener(PasscodeAction.UNAVAILABLE, null);
                            break;
                        case BIOMETRIC_RESULT_NOT_ENROLLED:
                            listener(PasscodeAction.NOT_ENROLLED, null);
                            break;
                        case BIOMETRIC_RESULT_CANCELLED:
                            listener(PasscodeAction.CANCELLED, null);
                            break;
                        default: throw new InvalidOperationException();
                    }
                });
            });
        }

        public PasscodeType getPasscodeType()
        {
            var passcode = getPasscode();

            // Passcode_Or_Biometric needs both the user setting and SDK support; a disabled passcode yields
            // None whatever the biometric settings are.
            var type = passcode.Enabled ? (passcode.TouchIDAllowed && Platform.Biometrics.AllowTouchID() ? S.Passcode_Or_Biometric : S.Passcode) : S.None;

            return type;
        }

        public void registerPasscodeEvent()
        {
        }

        public void reset()
        {
            // Resets the Passcode object on the current Configuration.
            Configuration.Get().Passcode.Reset();
        }
    }
}
