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
    }
}
