using System;
using System.Threading.Tasks;

namespace Cyteno.Core
{
    /// <summary>
    /// Awaits a task whose failure the caller does not act on (EnrollmentBasePage.SetResult).
    /// </summary>
    public static class TaskDefaultExtensions
    {
        /// <summary>
        /// Completes when the task does; an exception of the task is logged and swallowed.
        /// </summary>
        public static async Task DefaultIfExceptionAsync(this Task task)
        {
            try
            {
                await task;
            }
            catch (Exception e)
            {
                Services.Log.Exception(nameof(TaskDefaultExtensions), nameof(DefaultIfExceptionAsync), e);
            }
        }
    }
}
