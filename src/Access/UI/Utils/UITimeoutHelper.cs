using System;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.UI.Controls;

namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// Runs a page's loading work with a time limit (used by BaseParamsPage): the control shows its
    /// loading state while the work runs; work that has not ended after TIMEOUT_SECONDS is no
    /// longer waited for and onCancel is called. A failure of the work reaches the caller. A null
    /// control shows nothing. TIMEOUT_SECONDS is a guess (no file gives the limit).
    /// </summary>
    public static class UITimeoutHelper
    {
        public const int TIMEOUT_SECONDS = 60;

        public static Task executor(Task task, PickerWithLabel picker, Action onCancel)
        {
            return execute(task, loading =>
            {
                if (picker != null) picker.ShowLoading = loading;
            }, onCancel);
        }

        public static Task executor(Task task, ImageButtonHasLoading button, Action onCancel)
        {
            return execute(task, loading =>
            {
                if (button != null) button.ShowLoading = loading;
            }, onCancel);
        }

        private static async Task execute(Task task, Action<bool> showLoading, Action onCancel)
        {
            showLoading(true);
            try
            {
                var finished = await Task.WhenAny(task, Task.Delay(TimeSpan.FromSeconds(TIMEOUT_SECONDS)));
                if (finished != task)
                {
                    onCancel?.Invoke();
                    return;
                }
                await task;
            }
            finally
            {
                showLoading(false);
            }
        }
    }
}
