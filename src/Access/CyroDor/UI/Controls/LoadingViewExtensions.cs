using System;
using System.Threading.Tasks;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Utils;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    /// <summary>
    /// Awaits a task while a control shows its loading state (used by VirtualWalletParamsPage): the
    /// same work as BaseParamsPage's UITimeoutHelper.executor, which it hands on to (the loading state
    /// while the task runs, onCancel once the task outlasts the time limit).
    /// </summary>
    public static class LoadingViewExtensions
    {
        public static Task AwaitWithLoading(this Task task, ImageButtonHasLoading button, Action onCancel = null)
        {
            return UITimeoutHelper.executor(task, button, onCancel);
        }

        public static Task AwaitWithLoading(this Task task, PickerWithLabel picker, Action onCancel = null)
        {
            return UITimeoutHelper.executor(task, picker, onCancel);
        }
    }
}
