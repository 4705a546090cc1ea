using System;
using Cyteno.Core.Services;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Server;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Reads the server's error code of an ApiException as the ErrorCodes the pages compare it
    /// with, and writes a caught error to the log under a tag.
    /// </summary>
    public static class ApiExceptionExtension
    {
        public static ErrorCodes ErrorCode(this ApiException apiException)
        {
            return (ErrorCodes)apiException.code;
        }

        public static void writeLog(this Exception exception, string tag)
        {
            Log.Error(tag, exception.ToString());
        }
    }
}
