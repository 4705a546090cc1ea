/*
 * Exception carrying a code from the shared ErrorCode enum; the single constructor always replaces
 * the UNKNOWN default with the caller's code.
 */
using System;
using com.cyrodor.wallet.internalCore.Models.Exception;
using ErrorCode = com.cyrodor.wallet.authV2.Models.Exception.ErrorCode;

namespace com.cyrodor.wallet.internalCore.Models.Exception
{
    public class BleException : System.Exception
    {
        public ErrorCode Code { get; } = ErrorCode.UNKNOWN;

        public BleException(ErrorCode code, string message) : base(message)
        {
            Code = code;
        }
    }
}
