/*
 * Adapts callback-style platform calls into Tasks: the caller's function receives a completion
 * callback, and whatever it reports completes a TaskCompletionSource. A null error detail yields
 * the result value; a non-null one becomes an exception chosen by its ExceptionType string, with
 * error-detail codes mapped through a small lookup table.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.wallet.internalCore.Models;
using com.cyrodor.wallet.internalCore.Models.Exception;
using ErrorCode = com.cyrodor.wallet.authV2.Models.Exception.ErrorCode;

namespace com.cyrodor.wallet.internalCore.Utils
{
    public static class TaskUtil
    {
        /// <summary>
        /// Only codes listed here map to a specific ErrorCode; every other code becomes UNHANDLE.
        /// </summary>
        private static readonly IDictionary<SWDKErrorCode, ErrorCode> mapCodes = new Dictionary<SWDKErrorCode, ErrorCode>{
            {SWDKErrorCode.UNABLE_TO_LOGIN_AFTER_DEVICE_ACTIVATION, ErrorCode.ERROR_OK},
        };

        /// <summary>
        /// Example: "abc" makes Int32.Parse throw, the catch swallows it and UNHANDLE is returned;
        /// a numeric string is cast to the enum even if undefined, then misses the table and also
        /// yields UNHANDLE.
        /// </summary>
        private static ErrorCode convertFromSWDKCode(string codeString)
		{
			ErrorCode defaultCode = ErrorCode.UNHANDLE;
			try
			{
				SWDKErrorCode swdkErrorCode = (SWDKErrorCode) Int32.Parse(codeString);
				// Checking first matters because a failed TryGetValue would overwrite defaultCode
				// with the enum's default value instead of UNHANDLE.
				if (mapCodes.ContainsKey(swdkErrorCode)) 
				{
					mapCodes.TryGetValue(swdkErrorCode, out defaultCode);
				}

			}
			catch (Exception){}
			return defaultCode;
		}

        //apply for api returning task with no response, return with other api code;
        public static Task<ErrorDetailV2> asAsyncOnlyError(Action<Action<ErrorDetailV2>> func)
        {
            var tcs = new TaskCompletionSource<ErrorDetailV2>();
            // The callback's argument, null included, becomes the result; TrySetResult ignores
            // later calls once the task has completed, and the task never completes if func never
            // calls back.
            func((t) => tcs.TrySetResult(t));
            return tcs.Task;
        }

        public static Task<T> asAsync<T>(Action<Action<T, ErrorDetailV2>> func)
        {

            var tcs = new TaskCompletionSource<T>();
            func((t, e) =>
            {
                if (e != null)
                {
                    // ExceptionType defaults to "ErrorDetail", so a detail whose type was never
                    // set lands in this branch.
                    if (e.ExceptionType == "ErrorDetail")
                    {
                        var errCode = ErrorCode.UNHANDLE;
                        if( !String.IsNullOrEmpty(e.Code))
                        {
                            errCode = convertFromSWDKCode(e.Code);
                        }
						BleException ex = new BleException(errCode, e.Message);
                        tcs.TrySetException(ex);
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
                        DFUError errorCode = (DFUError)Int32.Parse(e.Message);
                        tcs.TrySetException(new DFUException(errorCode));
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
