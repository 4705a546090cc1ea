using System;
using System.Threading.Tasks;

namespace com.cyrodor.Access.Common
{
    /// <summary>
    /// A task with a result run under the loading popup, in the extension form the start-up
    /// checks call (Common/Application.MigrateApp); handed on to LoadingRunner.
    /// </summary>
    public static class LoadingTaskExtensions
    {
        public static Task<T> RunWithLoadingText<T>(this Task<T> task, string title, Action onCancel)
        {
            return LoadingRunner.RunWithLoadingText(task, title, onCancel);
        }
    }
}
