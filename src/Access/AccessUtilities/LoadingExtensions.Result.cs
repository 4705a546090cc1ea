using System;
using System.Threading;
using System.Threading.Tasks;

namespace AccessUtilities
{
    /// <summary>
    /// The loading forms for a task with a result: the loading is shown while the task runs and
    /// the task's result (or its failure) is handed back to the caller.
    /// </summary>
    public static partial class LoadingExtensions
    {
        public static async Task<T> ShowLoadingText<T>(this Task<T> task, string title, Action onCancel = null, CancellationToken cancelToken = default)
        {
            await ((Task)task).ShowLoadingText(title, onCancel, cancelToken);
            return await task;
        }

        /// <summary>
        /// cancelToken is what runs when the user cancels the loading.
        /// </summary>
        public static async Task<T> RunWithLoadingText<T>(this Task<T> task, string title = null, bool isTranslate = true, Action cancelToken = null)
        {
            await ((Task)task).RunWithLoadingText(title, isTranslate, cancelToken);
            return await task;
        }
    }
}
