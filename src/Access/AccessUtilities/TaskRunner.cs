using Messages;
using System;
using System.Threading.Tasks;

namespace AccessUtilities
{

    /// <summary>
    /// Helper methods for task  handle
    /// </summary>
    public static class TaskRunner
    {

        /// <summary>
        /// Run an action in the background and report any exception that happens
        /// </summary>
        public static void RunAndHandleAction(Action doAction)
        {
            // The returned task is discarded, so callers cannot await completion; failures are
            // only reported through the inner handler.
            Task.Run(async () => await RunAndHandle(doAction));
        }

        /// <summary>
        /// Run a task awaiting and report any exception that happens, unless onHandled handles it
        /// </summary>
        public static async Task RunAndHandleError(Func<Task> doDelegate, Func<Exception, Task<bool>> onHandled = null, Func<Task> onFinally = null)
        {
            try
            {
                await doDelegate();
            }
            catch (Exception ex)
            {
                // A handler returning true suppresses the report; with no handler every exception
                // is reported with the flag set to true.
                if (onHandled == null || !await onHandled(ex))
                {
                    await SessionState.GetInstance().GetPrimaryCredentials().ExceptionHandled(ex, true);
                }
            }
            finally
            {
                // Runs after success or failure; an exception from onFinally is reported with the
                // flag false instead of escaping.
                await RunAndHandle(onFinally);
            }
        }

        /// <summary>
        /// Run a task and report any exception that happens
        /// </summary>
        private static async Task RunAndHandle(Func<Task> doDelegate = null)
        {
            try
            {
                // A null delegate is a no-op, which lets onFinally stay optional.
                if (doDelegate != null) await doDelegate();
            }
            catch (Exception ex)
            {
                await SessionState.GetInstance().GetPrimaryCredentials().ExceptionHandled(ex, false);
            }
        }

        /// <summary>
        /// Run an action, report and log any exception that happens
        /// </summary>
        public static async Task RunAndHandle(Action doAction)
        {
            try
            {
                doAction();
            }
            catch (Exception ex)
            {
                // Reports first, then logs, so a failure inside ExceptionHandled skips the log
                // entry and escapes from this method.
                await SessionState.GetInstance().GetPrimaryCredentials().ExceptionHandled(ex, false);
                Cyteno.Core.Services.Log.Exception(LogMessages.eI(), LogMessages.CU(), ex);
            }
        }

        /// <summary>
        /// Run an action and only log any exception that happens
        /// </summary>
        public static void RunAndSuppressError(Action doAction)
        {
            try
            {
                doAction();
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, never reported or rethrown.
                Cyteno.Core.Services.Log.Exception(LogMessages.Ct(), LogMessages.CU(), ex);
            }
        }

        /// <summary>
        /// Start a task and only log any exception thrown while starting it
        /// </summary>
        public static Task RunAndSuppressError(Func<Task> doAction)
        {
            try
            {
                // Only a synchronous throw before the first await is caught here; a fault inside
                // the returned task reaches the caller.
                return doAction();
            }
            catch (Exception ex)
            {
                Cyteno.Core.Services.Log.Exception(LogMessages.Cu(), LogMessages.CU(), ex);
            }
            // Gives callers a completed task to await when starting the work failed.
            return Task.CompletedTask;
        }

        /// <summary>
        /// using for global catch all for run and no wait
        /// </summary>
        public static void RunAndNoWait(Task task)
        {
            // The task is already running; this only observes it so its exception is logged
            // instead of going unobserved.
            Task.Run(async () =>
            {
                try
                {
                    await task;
                }
                catch (Exception ex)
                {
                    Cyteno.Core.Services.Log.Exception(LogMessages.eT(), LogMessages.et(), ex);
                }
            });
        }
    }
}
