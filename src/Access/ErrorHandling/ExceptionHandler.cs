using System;
using System.Collections.ObjectModel;

namespace ErrorHandling
{
    public static class ExceptionHandler
    {
        /// <summary>
        /// For a grouped error returns only its first inner error; others are dropped. An
        /// AggregateException with no inner errors, or any other exception, is returned unchanged.
        /// </summary>
        private static Exception GetFirstInnerException(Exception exception)
        {
            var aggregate = exception as AggregateException;
            if (aggregate != null)
            {
                ReadOnlyCollection<Exception> inner = aggregate.InnerExceptions;
                if (inner != null && inner.Count > 0)
                {
                    return inner[0];
                }
            }
            return exception;
        }

        /// <summary>
        /// Runs the action; an error it throws is logged (a grouped error by its first inner
        /// error) and not passed on.
        /// </summary>
        public static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Cyteno.Core.Services.Log.Exception(nameof(ExceptionHandler), "Run", GetFirstInnerException(ex));
            }
        }
    }
}
