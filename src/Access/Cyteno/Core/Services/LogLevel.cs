using System;

namespace Cyteno.Core.Services
{
    /// <summary>
    /// Values are single bits, and ALL sets every bit up to 8192, so levels can be combined with
    /// OR.
    /// </summary>
    [Flags]
    public enum LogLevel
    {
        /// <summary>
        /// Logs are deactivated.
        /// </summary>
        OFF = 0,

        /// <summary>
        /// only log exception fatal.
        /// </summary>
        FATAL = 1,

        /// <summary>
        /// just log error and exception fatal.
        /// </summary>
        ERROR = 8,

        /// <summary>
        /// just log Warning, Error and exception fatal.
        /// </summary>
        WARNING = 256,

        /// <summary>
        /// just logInfo logs.
        /// </summary>
        INFO = 512,

        /// <summary>
        /// just logDebug logs.
        /// </summary>
        DEBUG = 1024,

        /// <summary>
        /// All logs enabled.
        /// </summary>
        ALL = 12287
    }
}
