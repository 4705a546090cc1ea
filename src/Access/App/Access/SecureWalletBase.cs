/*
 * Gates wallet SDK calls on two prerequisites, reports failures through a shared response channel,
 * and stores one boolean flag in local settings. Derived classes pass a task to RunGuarded or
 * RunGuardedAsync. CheckPrerequisites runs first. Only on SUCCESS does TaskRunner get the task,
 * for the main thread or the background. Otherwise the error's code string goes straight to
 * SdkResponses.SendError. Every reporting path tags its output as scopeName, then
 * StringTable.GetString24(), then the caller's prefix. Construction fills the session with
 * GlobalExceptionHandler.GetInstance().
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using Resources;

namespace App.Access
{
    public class SecureWalletBase : ClientBase
    {
        #region Properties

        private GlobalExceptionHandler session;

        public void SetSession(GlobalExceptionHandler value)
        {
            session = value;
        }

        public GlobalExceptionHandler GetSession()
        {
            return session;
        }

        #endregion

        #region Constructor

        protected SecureWalletBase()
        {
            SetSession(GlobalExceptionHandler.GetInstance());
        }

        #endregion

        /// <summary>
        /// Each flag skips its check rather than requests it: true for isPasscodeValidation skips
        /// the passcode test, and true for isInitializationValidation skips the initialization
        /// test. The passcode is tested first, so if both fail the result is
        /// PASSCODE_NEEDS_TO_BE_SET and initialization is never examined.
        /// </summary>
        protected virtual SWDKErrorCode CheckPrerequisites(bool isPasscodeValidation = false, bool isInitializationValidation = false)
        {
            var response = SWDKErrorCode.SUCCESS;
            if (!isPasscodeValidation && !TaskRunner.IsPasscodeSatisfied())
            {
                response = SWDKErrorCode.PASSCODE_NEEDS_TO_BE_SET;
            }
            else if (!isInitializationValidation && !TaskRunner.ReadBoolResult())
            {
                response = SWDKErrorCode.APP_NEEDS_TO_BE_INITIALIZED;
            }
            return response;
        }

        /// <summary>
        /// Values of the three listed enum types become their code strings before sending. Any
        /// other object reaches SendResult unchanged, with isResponseObject forwarded.
        /// </summary>
        public void ReportErrorWithOptions(object error, Action<string> handleErrorResponse, string errorPrefix = "SDK_EXCEPTION", bool isResponseObject = true)
        {
            if (error is SWDKErrorCode)
            {
                error = ErrorCodeExtensions.ToCodeString((SWDKErrorCode)error);
            }
            else if (error is Direction)
            {
                error = ErrorCodeExtensions.ToCodeString((Direction)error);
            }
            else if (error is Tier)
            {
                error = ErrorCodeExtensions.ToCodeString((Tier)error);
            }
            SdkResponses.SendResult(error, handleErrorResponse, scopeName + StringTable.GetString24() + errorPrefix, isResponseObject);
        }

        public void ReportError(object error, Action<string> handleErrorResponse = null, string errorPrefix = "SDK_EXCEPTION")
        {
            // error must not be null, since ToString is called on it before any type test. Only
            // SWDKErrorCode is turned into a code string here; other values send their ToString
            // text.
            string errorMessage = error.ToString();
            if (error is SWDKErrorCode)
            {
                errorMessage = ErrorCodeExtensions.ToCodeString((SWDKErrorCode)error);
            }
            SdkResponses.SendError(errorMessage, handleErrorResponse, scopeName + StringTable.GetString24() + errorPrefix);
        }

        protected void RunGuarded(Func<Task> methodToInvoke, Action<string> handleErrorResponse, string errorPrefix = "SDK_EXCEPTION", bool isPasscodeValidation = false, bool isInitializationValidation = false)
        {
            // Validation runs synchronously on the caller's thread. A failure never invokes
            // methodToInvoke.
            var validationResponse = CheckPrerequisites(isPasscodeValidation, isInitializationValidation);
            if (validationResponse == SWDKErrorCode.SUCCESS)
            {
                TaskRunner.RunOnMainThread(methodToInvoke, handleErrorResponse, scopeName + StringTable.GetString24() + errorPrefix);
            }
            else
            {
                SdkResponses.SendError(ErrorCodeExtensions.ToCodeString(validationResponse), handleErrorResponse, scopeName + StringTable.GetString24() + errorPrefix);
            }
        }

        /// <summary>
        /// Matches RunGuarded except that a passing task goes to TaskRunner.RunInBackground instead
        /// of the main thread.
        /// </summary>
        protected void RunGuardedAsync(Func<Task> methodToInvoke, Action<string> handleErrorResponse, string errorPrefix = "SDK_EXCEPTION", bool isPasscodeValidation = false, bool isInitializationValidation = false)
        {
            var validationResponse = CheckPrerequisites(isPasscodeValidation, isInitializationValidation);
            if (validationResponse == SWDKErrorCode.SUCCESS)
            {
                TaskRunner.RunInBackground(methodToInvoke, handleErrorResponse, scopeName + StringTable.GetString24() + errorPrefix);
            }
            else
            {
                SdkResponses.SendError(ErrorCodeExtensions.ToCodeString(validationResponse), handleErrorResponse, scopeName + StringTable.GetString24() + errorPrefix);
            }
        }

        protected bool ReadFlag()
        {
            string shouldShowLatestWalletVersionPopupFlagKey = LocalSettings.Get(false).Key(StringTable.GetString130(), StringTable.GetString131());
            // The key comes from two string table entries, and an unset value reads as true.
            return LocalSettings.Get(false).GetValueOrDefault(shouldShowLatestWalletVersionPopupFlagKey, true);
        }

        protected void WriteFlag(bool value)
        {
            // Must build the key exactly as ReadFlag does, or the written value would never be
            // read back.
            string shouldShowLatestWalletVersionPopupFlagKey = LocalSettings.Get(false).Key(StringTable.GetString130(), StringTable.GetString131());
            LocalSettings.Get(false).AddOrUpdateValue(shouldShowLatestWalletVersionPopupFlagKey, value, false);
        }
    }
}
