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

        /// <summary>
        /// Rethrows e when the reader refused the command as not supported (status word 6D00).
        /// </summary>
        public static void ThrowIfNotSupportCmd(this Exception e)
        {
            if (e is com.cyrodor.Access.Models.ReaderException
                && com.cyrodor.Access.Models.ModelsExtension.ReaderExtensions.ToResponseCode(e.Message) == com.cyrodor.Access.Models.ResponseCode.NO_SUPPORT)
            {
                throw e;
            }
        }

        /// <summary>
        /// Rethrows e when it tells that the reader is not connected: the connection could not be
        /// made, the device was not found, or the link dropped.
        /// </summary>
        public static void ThrowIfIsNotConnected(this Exception e)
        {
            if (e is Plugin.BLE.Abstractions.Exceptions.DeviceConnectionException
                || e is AccessControl.DeviceNotFoundException
                || e is com.cyrodor.wallet.authV2.Models.Exception.DisconnectionException
                || e is com.cyrodor.wallet.internalCore.Models.Exception.DisconnectionException
                || (e is AccessControl.ResultException result && result.GetCode() == AccessControl.ReaderEventCode.Disconnected))
            {
                throw e;
            }
        }

        /// <summary>
        /// Rethrows e when the reader had no exchange prepared for the request (native error
        /// 0x1001B).
        /// </summary>
        public static void ThrowIfNotExchanger(this Exception e)
        {
            if (e is AccessControl.NoFilePreparedException)
            {
                throw e;
            }
        }

        /// <summary>
        /// Rethrows e when the reader's BLE service was not found on the device.
        /// </summary>
        public static void ThrowIfServiceNotFound(this Exception e)
        {
            if (e is AccessControl.ResultException result && result.GetCode() == AccessControl.ReaderEventCode.DeviceNotFound)
            {
                throw e;
            }
        }

        public static string GetMessage(this Exception e)
        {
            return e?.Message;
        }

        /// <summary>
        /// The exception with its stack trace, as text.
        /// </summary>
        public static string GetStackTrace(this Exception e)
        {
            return e?.ToString();
        }

        /// <summary>
        /// The HTTP status the exception carries (a NetworkException's or HttpRequestException's,
        /// also as inner exception); 0 when it carries none, as when the server was not reached.
        /// </summary>
        public static int GetHttpErrorCode(this Exception e)
        {
            for (Exception inner = e; inner != null; inner = inner.InnerException)
            {
                if (inner is Cyteno.Core.Webs.NetworkException network && network.StatusCode.HasValue)
                {
                    return (int)network.StatusCode.Value;
                }
                if (inner is System.Net.Http.HttpRequestException http && http.StatusCode.HasValue)
                {
                    return (int)http.StatusCode.Value;
                }
            }
            return 0;
        }
    }
}
