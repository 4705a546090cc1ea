/*
 * Wraps a TaskCompletionSource so a page's result can be awaited through Result.
 */
using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Pages
{
    public class TaskPage<TResult>
    {
        private TaskCompletionSource<TResult> TCS = new TaskCompletionSource<TResult>();

        public Task<TResult> Result => TCS.Task;

        public void SetResult(TResult value)
        {
            // The first result wins; later calls, and calls after cancellation, are ignored.
            if (!Result.IsCompleted)
            {
                TCS.SetResult(value);
            }
        }

        public void SetCanceled()
        {
            TCS.SetCanceled();
        }
    }
}
