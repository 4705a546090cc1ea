using System;
using System.Threading.Tasks;
using AccessUtilities;

namespace com.cyrodor.Access.CyroDor.Utils
{
    /// <summary>
    /// Runs UI actions so that an exception is reported instead of escaping to the caller.
    /// </summary>
    public static class ValsatoUtils
    {
        public static Task ExecuteSafely(Action action)
        {
            return TaskRunner.RunAndHandleError(() =>
            {
                action();
                return Task.CompletedTask;
            });
        }

        public static Task ExecuteSafelyAsync(Func<Task> action)
        {
            return TaskRunner.RunAndHandleError(action);
        }
    }
}
