using System;

namespace Platform
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The exception's type, message and stack trace as one line of log text.
        /// </summary>
        public static string ToErrorData(this Exception e)
        {
            return e == null ? string.Empty : e.GetType().FullName + ": " + e.Message + " " + e.StackTrace;
        }
    }
}
