/*
 * Implements the internal core config contract on Android with fixed results. Both logging methods
 * return tasks that are already completed with a null error. The version is a constant string.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.internalCore.Models;
using com.cyrodor.wallet.internalCore.Services.Contracts;

namespace com.cyrodor.wallet.internalCore.Droid.Services.Implementations
{
    public class InternalCoreConfigDroid : IInternalCoreConfig
    {

        public Task<ErrorDetailV2> enableDebugLog(bool enabled, string logLevelName)
        {
            TaskCompletionSource<ErrorDetailV2> taskCompletionSource = new TaskCompletionSource<ErrorDetailV2>();

            // The task completes before it is returned, so callers awaiting it get a null
            // ErrorDetailV2 at once.
            taskCompletionSource.TrySetResult(null);

            return taskCompletionSource.Task;
        }

        public string getVersion()
        {
            return "1.0.0";
        }

        public Task<ErrorDetailV2> initLogger(bool forceSet, bool enableDebug, string logLevelName, Action<string> onLogger)
        {
            // The callback runs synchronously, once, with an empty string, before the task exists.
            // A null onLogger throws here.
            onLogger("");

            TaskCompletionSource<ErrorDetailV2> taskCompletionSource = new TaskCompletionSource<ErrorDetailV2>();

            taskCompletionSource.TrySetResult(null);

            return taskCompletionSource.Task;
        }
    }
}
