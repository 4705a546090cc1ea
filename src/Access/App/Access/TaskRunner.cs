/*
 * Reads passcode and device-registration flags from secure storage, and starts asynchronous work
 * either on the UI thread or on a thread-pool thread. Both runners route exceptions to
 * SdkResponses.SendResult with the caller's callback and error code, which defaults to
 * "SDK_EXCEPTION".
 */
using System;
using System.Threading.Tasks;
using App.Logging;
using com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace App.Access
{
    public static class TaskRunner
    {
        public static bool IsPasscodeSatisfied()
        {
            var result = SecureStorage.GetValue(SecureStorage.GetOrganizationKey());
            // A missing value counts as not authenticated.
            var isAuthenticated = !(result == null || !(bool)result);
            // Satisfied when the passcode is disabled, or when it is enabled and the
            // organization-key flag is true.
            return (!Configuration.Get().Passcode.Enabled || (Configuration.Get().Passcode.Enabled & isAuthenticated));
        }

        public static bool ReadBoolResult()
        {
            var result = SecureStorage.GetValue(SecureStorage.GetRegisterDeviceKey());
            // A missing register-device value reads as false.
            return result != null && (bool)result;
        }

        public static void RunOnMainThread(Func<Task> action, Action<string> callback = null, string errorCode = "SDK_EXCEPTION")
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // The returned task is awaited, so a fault after its first await also
                    // reaches the callback.
                    if (action != null) await action();
                }
                catch (Exception ex)
                {
                    SdkResponses.SendResult(ex, callback, errorCode);
                }
            });
        }

        public static void RunInBackground(Func<Task> action, Action<string> callback = null,
            string errorCode = "SDK_EXCEPTION")
        {
#pragma warning disable 4014
            // The task is deliberately not awaited (warning 4014 is silenced), so the method
            // returns at once and failures reach the caller only through the callback.
            Task.Run(async delegate
#pragma warning restore 4014
            {
                try
                {
                    // For the duration of the action, the shared global handler reports unobserved
                    // exceptions through the same callback and error code.
                    GlobalExceptionHandler.GetInstance().ExceptionHandler = ex => { SdkResponses.SendResult(ex, callback, errorCode); };

                    if (action != null)
                    {
                        await action().ConfigureAwait(false);
                    }
                }
                catch (Exception ex)
                {
                    SdkResponses.SendResult(ex, callback, errorCode);
                }
                finally
                {
                    // The handler is cleared in finally, so it does not outlive this run whether
                    // the action succeeds or throws.
                    GlobalExceptionHandler.GetInstance().ExceptionHandler = null;
                }
            }).ConfigureAwait(false);
        }
    }
}
