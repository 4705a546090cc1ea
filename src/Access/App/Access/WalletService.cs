using App.Logging;
using Resources;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace App.Access
{
    /// <summary>
    /// Singleton facade whose methods forward to AsyncWorker and return the worker's reply
    /// synchronously, logging entry and completion under this class's scope name.
    /// </summary>
    public class WalletService
         : ClientBase
    {
        #region singleton
        private static WalletService instance;

        private WalletService()
        {
            // The scope name is taken from the runtime type so log lines from this facade are
            // tagged with its class name.
            this.scopeName = GetType().Name;
        }

        /// <summary>
        /// Lazily creates the single instance; the null check has no lock, so two threads calling
        /// this at the same time can each build an instance.
        /// </summary>
        public static WalletService GetInstance()
        {
            if (instance == null)
                instance = new WalletService();
            return instance;
        }
        #endregion

        #region custom methods
        /// <summary>
        /// Blocks the calling thread until the worker invokes the callback, then returns the first
        /// string it delivered.
        /// </summary>
        public new string ReadFlag()
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            // Only the first callback is passed on; any later invocation of the same callback is
            // ignored so the log shows one completion and the result is not overwritten.
            bool resultSent = false;
            AsyncWorker.GetInstance().RunLoggedTask((stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    // TrySetResult also guards against a second completion, so a repeated callback
                    // cannot throw here.
                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            // Task.Result waits with no timeout; if the worker never calls back, this call never
            // returns, and calling it on a thread the worker needs for the callback would
            // deadlock.
            return taskCompletionSource.Task.Result;
        }

        public new string WriteFlag(bool value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().RunSimpleTask(value, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        /// <summary>
        /// Unlike the callback-based methods, this call returns the worker's integer directly and
        /// logs only the result, not an entry line.
        /// </summary>
        public int CountByFlag(bool value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            int result = AsyncWorker.GetInstance().WriteFlag(value);
            base.Log(String.Format(StringTable.GetString132(), methodName, result));
            return result;
        }

        public int CountByIndex(int value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            int result = AsyncWorker.GetInstance().SetBackgroundAccessFeedback(value);
            base.Log(String.Format(StringTable.GetString132(), methodName, result));
            return result;
        }

        /// <summary>
        /// Same first-reply-wins pattern as ReadFlag; the caller is blocked until the worker's
        /// callback runs.
        /// </summary>
        public string RequestDetails()
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().SendAntiPassbackValues((stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        public int CountByAmount(double value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            int result = AsyncWorker.GetInstance().SetReopenDoor(value);
            base.Log(String.Format(StringTable.GetString132(), methodName, result));
            return result;
        }

        public int CountByPair(string first, string second)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            int result = AsyncWorker.GetInstance().ChangePasscode(first, second);
            base.Log(String.Format(StringTable.GetString132(), methodName, result));
            return result;
        }

        /// <summary>
        /// The text is forwarded unchanged to the worker; the method blocks until its first reply.
        /// </summary>
        public new string ReadSetting(string text)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().RunTaskWithText(text, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        /// <summary>
        /// Returns the worker's answer directly and logs it with the method name.
        /// </summary>
        public bool HasPending()
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            bool result = AsyncWorker.GetInstance().IsPasscodeEnabled();
            base.Log(String.Format(StringTable.GetString132(), methodName, result));
            return result;
        }

        public string RequestWithFlag(bool value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().SetAutoStartLocation(value, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        public string RequestSummary()
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().CheckAutoStartPermission((stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        public int CountByTicks(long value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            int result = AsyncWorker.GetInstance().SetTimeoutValue(value);
            base.Log(String.Format(StringTable.GetString132(), methodName, result));
            return result;
        }

        /// <summary>
        /// The level value is passed straight through to the worker; the reply string is whatever
        /// the worker reports.
        /// </summary>
        public string RequestAtLevel(Cyteno.Core.Services.LogLevel level)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().SetLogLevel(level, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        /// <summary>
        /// Not logged, so it can be polled without adding log lines.
        /// </summary>
        public bool IsReady()
        {
            return AsyncWorker.GetInstance().IsServiceRunning();
        }

        public string RequestFlagged(bool value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().ToggleOption(value, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        public string RequestToggled(bool value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().ToggleOptionAndNotify(value, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        public string RequestCounted(bool value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().ToggleOptionAsync(value, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        public string RequestReset()
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().ClearLogFilesAsync((stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        /// <summary>
        /// These three passthroughs return the worker's string directly with no logging; input
        /// defaults to null when omitted.
        /// </summary>
        public string ReadValue(bool syncht, string input = null)
        {
            return AsyncWorker.GetInstance().ZipAppLogs(syncht, input);
        }

        public string ReadRawValue(bool syncht, string input = null)
        {
            return AsyncWorker.GetInstance().ZipSupportLogs(syncht, input);
        }

        public string ReadAlternateValue(bool syncht, string input = null)
        {
            return AsyncWorker.GetInstance().ZipAdvancedTestingLogs(syncht, input);
        }

        /// <summary>
        /// Hides the base Log: this call shares the given text through the worker with an empty
        /// message, while base.Log inside still writes to the log.
        /// </summary>
        public new string Log(string text)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            // The second argument is always an empty string here.
            AsyncWorker.GetInstance().ShareFileWithMessage(text, string.Empty, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        public int CountByIndexValue(int value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            int result = AsyncWorker.GetInstance().SetBleConnectionTimeout(value);
            base.Log(String.Format(StringTable.GetString132(), methodName, result));
            return result;
        }

        public string RequestClear(bool value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().SetShowNotificationForHelper(value, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        public string RequestDelete(bool value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().SetShowNotificationWhenWakeup(value, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        /// <summary>
        /// Logs entry and result with different format strings than the other methods, then returns
        /// the worker's flag directly.
        /// </summary>
        public bool VerifyState()
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString133());

            bool result = AsyncWorker.GetInstance().IsWakeupNotificationShown();
            base.Log(String.Format(StringTable.GetString134(), methodName, result));
            return result;
        }

        /// <summary>
        /// Same blocking first-reply pattern; the integer is passed to the worker as is.
        /// </summary>
        public string RequestIndexed(int value)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AsyncWorker.GetInstance().SetAntiPassbackLimit(value, (stateResults) =>
            {
                if (!resultSent)
                {
                    base.Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }
        #endregion
    }
}
