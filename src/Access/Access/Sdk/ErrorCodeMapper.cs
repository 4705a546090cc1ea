/*
 * Bridges vendor SDK calls into tasks. One overload awaits a task-returning function, logs
 * failures and rethrows cancellations as TaskCanceledException. The other turns a
 * result-or-ErrorDetail callback into a task, building the exception text from a mapped app error
 * code. A private debouncer delays a callback and cancels any pending earlier call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Access.StringResources;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using Cyteno.Core.Services;
using Cyteno.Core.Extensions;

namespace Access.Sdk
{
    public static partial class ErrorCodeMapper
    {
        /// <summary>
        /// Vendor SDK codes with an app-specific error; any other code maps to UNKNOWN.
        /// </summary>
        private static readonly IDictionary<SWDKErrorCode, ErrorCodes> errorCodeMap =
            new Dictionary<SWDKErrorCode, ErrorCodes>
            {
                {SWDKErrorCode.TimeGapTooBig, ErrorCodes.TIME_RECOVER_ERROR},
                {SWDKErrorCode.DeviceNotRegistered, ErrorCodes.DEVICE_NOT_REGISTERED},
                {SWDKErrorCode.ApplicationNotRegistered, ErrorCodes.APPLICATION_NOT_REGISTERED},
                {SWDKErrorCode.DeviceNotVerified, ErrorCodes.DEVICE_NOT_VERIFIED},
                {SWDKErrorCode.DeviceNotTrusted, ErrorCodes.DEVICE_NOT_TRUSTED},
                {SWDKErrorCode.ExpiredGeolocationTOTP, ErrorCodes.ACTIVATION_METHOD_GEO_LOCATION_EXPIRED},
                {SWDKErrorCode.InvalidGeolocationTOTP, ErrorCodes.ACTIVATION_METHOD_GEO_LOCATION_CODE_INCORRECT},
                {SWDKErrorCode.GeolocationNotReady, ErrorCodes.ACTIVATION_METHOD_GEO_LOCATION_NOT_READY},
            };

        /// <summary>
        /// A non-numeric or out-of-int-range code throws in int.Parse, is logged, and yields
        /// UNKNOWN.
        /// </summary>
        private static ErrorCodes toErrorCode(string code)
        {
            var result = ErrorCodes.UNKNOWN;
            try
            {
                var errorCode = (SWDKErrorCode) int.Parse(code);
                if (errorCodeMap.ContainsKey(errorCode))
                {
                    errorCodeMap.TryGetValue(errorCode, out result);
                }
            }
            catch (Exception e)
            {
                Log.Exception(LazyStringTable.Text07(), LazyStringTable.Text08(), e);
            }

            return result;
        }

        public static async Task<T> asAsync<T>(Func<Task<T>> func)
        {
            try
            {
                return await func();
            }
            catch (Exception e)
            {
                Log.Exception(LazyStringTable.Text07(), LazyStringTable.Text17(), e);
                // When isCanceled judges the exception a cancellation, callers see
                // TaskCanceledException. Any other exception is rethrown after logging.
                if (isCanceled(e))
                {
                    throw new TaskCanceledException();
                }

                throw e;
            }
        }

        public static Task<T> asAsync<T>(Action<Action<T, ErrorDetail>> func)
        {
            var tcs = new TaskCompletionSource<T>();
            // The TaskCompletionSource completes once, so a second invocation of this callback
            // would throw from SetResult or SetException.
            func(delegate(T result, ErrorDetail error)
            {
                if (error == null)
                {
                    tcs.SetResult(result);
                    return;
                }

                // Starting from the default message means an error with a null Code still fails
                // the task with readable text.
                var errorMessage = ErrorMessages.find(ErrorMessage.defaults());
                var errorCode = error.Code;
                if (errorCode != null)
                {
                    // Unmapped or unparsable codes become UNKNOWN and pick that message.
                    var errorDetails = toErrorCode(errorCode);
                    errorMessage = ErrorMessages.find(errorDetails);
                }

                // For example, message "X" with detail "timeout" gives "X. Detail: timeout".
                // Nothing is appended when IsEmpty reports the detail empty.
                var finalErrorMessage = errorMessage +
                                        (error.Message.IsEmpty()
                                            ? string.Empty
                                            : $". Detail: {error.Message}");
                // The ErrorDetail object itself is not attached to the exception; only the
                // composed text is kept.
                tcs.SetException(new Exception(finalErrorMessage));
            });
            return tcs.Task;
        }

        /// <summary>
        /// Callers set DelayMs and Callback before calling Debounce. Cts tracks only the most
        /// recent pending delay.
        /// </summary>
        private sealed class Debouncer<T, TError>
        {
            public CancellationTokenSource Cts;
            public int DelayMs;
            public Action<T, TError> Callback;

            public void Debounce(T value, TError argument)
            {
                // Each call keeps its own value and argument in a separate continuation object, so
                // a later call cannot overwrite what an earlier delay would deliver.
                var continuation = new DebounceContinuation<T, TError>
                {
                    Owner = this,
                    Value = value,
                    Argument = argument
                };
                // Cancelling the previous token makes the earlier delay end canceled. For example,
                // with DelayMs 300 and calls at 0 ms and 100 ms, only the second value is
                // delivered, near 400 ms.
                Cts?.Cancel();
                Cts = new CancellationTokenSource();
                // TaskScheduler.Default runs the callback on a thread-pool thread, not on the
                // caller's context.
                Task.Delay(DelayMs, Cts.Token).
                    ContinueWith(continuation.OnDelayElapsed, TaskScheduler.Default);
            }
        }

        private sealed class DebounceContinuation<T, TError>
        {
            public T Value;
            public TError Argument;
            public Debouncer<T, TError> Owner;

            public void OnDelayElapsed(Task delay)
            {
                // ContinueWith fires whether or not the delay was canceled, so this check is what
                // drops replaced calls.
                if (!delay.IsCanceled)
                {
                    Owner.Callback(Value, Argument);
                }
            }
        }
    }
}
