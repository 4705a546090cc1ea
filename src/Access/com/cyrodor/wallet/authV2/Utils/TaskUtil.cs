/*
 * Bridges callback-style platform calls into Tasks and turns ErrorDetailV2 results into typed
 * exceptions according to their ExceptionType. Each wrapper completes its task from the first
 * callback only, because later Try calls on a finished task are ignored. A task whose callback
 * never fires never completes.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Exception;
using System.Collections.Generic;

namespace com.cyrodor.wallet.authV2.Utils
{
    public static class TaskUtil
    {
        /// <summary>
        /// Only one platform code has an entry here; every other code maps to UNHANDLE.
        /// </summary>
        private static readonly IDictionary<SWDKErrorCode, ErrorCode> mapCodes = new Dictionary<SWDKErrorCode, ErrorCode>()
    {
      {SWDKErrorCode.UNABLE_TO_LOGIN_AFTER_DEVICE_ACTIVATION, ErrorCode.ERROR_OK}
    };

        /// <summary>
        /// Parses the code as an integer and looks it up in mapCodes. Text that is not a number
        /// yields UNHANDLE; for example, "abc" fails to parse and returns UNHANDLE. A number with
        /// no entry in mapCodes also yields UNHANDLE.
        /// </summary>
        private static ErrorCode convertFromSWDKCode(string codeString)
        {
            var errorCode = ErrorCode.UNHANDLE;
            try
            {
                var code = (SWDKErrorCode)int.Parse(codeString);
                if (mapCodes.ContainsKey(code))
                {
                    mapCodes.TryGetValue(code, out errorCode);
                }
            }
            catch (Exception)
            {
            }
            return errorCode;
        }
        /// <summary>
        /// Asynchronous with name and message exception
        /// </summary>
        public static Task<ErrorDetailV2> asAsyncOnlyError(Action<Action<ErrorDetailV2>> func)
        {
            TaskCompletionSource<ErrorDetailV2> tcs = new TaskCompletionSource<ErrorDetailV2>();

            func((ErrorDetailV2 t) =>
            {
                // The received error becomes the task's result rather than a fault, so callers
                // must inspect it themselves.
                tcs.TrySetResult(t);
            });

            return tcs.Task;
        }

        /// <summary>
        /// Asynchronous return either data or exception
        /// </summary>
        public static Task<T> asAsync<T>(Action<Action<T, ErrorDetailV2>> func)
        {
            TaskCompletionSource<T> tcs = new TaskCompletionSource<T>();
            func((t, e) =>
            {
                // A non-null error faults the task, and the value t is ignored in that case.
                if (e != null)
                {
                    if (e.ExceptionType == "ErrorDetail")
                    {
                        var code = ErrorCode.UNHANDLE;
                        // An empty code skips the lookup and keeps UNHANDLE.
                        if (!string.IsNullOrEmpty(e.Code))
                        {
                            code = convertFromSWDKCode(e.Code);
                        }
                        var bleException = new BleException(code, e.Message);
                        tcs.TrySetException(bleException);
                    }
                    else if (e.ExceptionType == "TimeoutException")
                    {
                        tcs.TrySetException(new TimeoutException(e.Message));
                    }
                    else if (e.ExceptionType == "DisconnectionException")
                    {
                        tcs.TrySetException(new DisconnectionException());
                    }
                    else if (e.ExceptionType == "DFUException")
                    {
                        // The message must hold the numeric DFUError value, because it is parsed
                        // as an int here.
                        DFUError dFUError = (DFUError)int.Parse(e.Message);
                        tcs.TrySetException(new DFUException(dFUError));
                    }
                    else if (e.ExceptionType == "OperationCanceledException")
                    {
                        tcs.TrySetException(new OperationCanceledException());
                    }
                    else if (e.ExceptionType == "TaskCanceledException")
                    {
                        tcs.TrySetException(new TaskCanceledException());
                    }
                    else
                    {
                        // Any other ExceptionType becomes a plain Exception carrying only the
                        // message.
                        tcs.TrySetException(new Exception(e.Message));
                    }
                }
                else
                {
                    tcs.TrySetResult(t);
                }
            });

            return tcs.Task;
        }
    }
}
