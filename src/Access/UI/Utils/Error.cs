using System;
using com.cyrodor.Access.Server;
using com.cyrodor.Access.UI.Pages;

namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// Reads an exception as a ProcessError.
    /// </summary>
    public static class Error
    {
        // How the SDK's ErrorCodeMapper appends the server's detail to its message.
        private const string DETAIL_SEPARATOR = ". Detail: ";

        /// <summary>
        /// A server error (ApiException) gives its code and text; an SDK error its detail text
        /// (what follows ". Detail: " in its message, else the whole message).
        /// </summary>
        public static ProcessError ParseException(Exception error)
        {
            var result = new ProcessError { Description = error?.Message };
            if (error is ApiException apiException)
            {
                result.ErrorCode = new ErrorInfo { Code = apiException.code, DetailError = apiException.error ?? string.Empty };
            }
            else if (error != null)
            {
                var message = error.Message ?? string.Empty;
                var index = message.IndexOf(DETAIL_SEPARATOR, StringComparison.Ordinal);
                result.ErrorCode = new ErrorInfo { DetailError = index < 0 ? message : message.Substring(index + DETAIL_SEPARATOR.Length) };
            }
            return result;
        }

        /// <summary>
        /// Shows the message as an error toast with its code (FirmwarePage).
        /// </summary>
        public static System.Threading.Tasks.Task<bool> ShowAsync(int errorCode, string message)
        {
            return Toast.Error(errorCode, com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.ERROR, message);
        }
    }
}
