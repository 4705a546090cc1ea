/*
 * An error record passed back from the platform layer. ExceptionType defaults to "ErrorDetail",
 * which TaskUtil.asAsync turns into a BleException.
 */
using System;
namespace com.cyrodor.wallet.authV2.Models
{
    public class ErrorDetailV2
    {
        public string Code { get; set; } = string.Empty;

        public string Message { get; set; } = string.Empty;

        public string Type { get; set; } = string.Empty;

        public string ExceptionType { get; set; } = "ErrorDetail";

        public ErrorDetailV2()
        {
        }

        public ErrorDetailV2(string type, string message)
        {
            this.Type = type;
            this.Message = message;
        }
    }
}
