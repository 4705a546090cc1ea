using System;
using System.Threading;
using System.Threading.Tasks;
using AccessUtilities;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Shows the loading popup while a task runs (AccessUtilities.LoadingExtensions) and hands
    /// the task's result, or its failure, back to the caller.
    /// </summary>
    public static class LoadingRunner
    {
        /// <summary>
        /// The title is shown as given (not looked up as a key); onCancel runs when the user
        /// cancels the popup.
        /// </summary>
        public static Task<T> RunWithLoadingText<T>(Task<T> task, string title, Action onCancel)
        {
            return RunWithLoadingText(task, title, false, onCancel);
        }

        /// <summary>
        /// With isTranslate the title is a translation key.
        /// </summary>
        public static async Task<T> RunWithLoadingText<T>(Task<T> task, string title = null, bool isTranslate = true, Action onCancel = null, string cancelText = null, CancellationToken cancelToken = default(CancellationToken))
        {
            await ((Task)task).RunWithLoadingText(title, isTranslate, onCancel, cancelText, cancelToken);
            return await task;
        }

        public static async Task RunWithLoadingText(Task task, string title = null)
        {
            await task.RunWithLoadingText(title, false);
            await task;
        }

        /// <summary>
        /// The same as a call on the task (task.RunWithLoadingText(title, onCancel, isTranslate)).
        /// </summary>
        public static Task<T> RunWithLoadingText<T>(this Task<T> task, string title, Action onCancel, bool isTranslate)
        {
            return RunWithLoadingText(task, title, isTranslate, onCancel);
        }
    }
}
