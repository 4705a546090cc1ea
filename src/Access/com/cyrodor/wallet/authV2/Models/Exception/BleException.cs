/*
 * An exception that carries an ErrorCode; the constructor always replaces the UNKNOWN default.
 */
using System;
namespace com.cyrodor.wallet.authV2.Models.Exception
{
    public class BleException : System.Exception
    {
        public ErrorCode Code { get; } = ErrorCode.UNKNOWN;

        public BleException(ErrorCode code, String message) : base(message)
        {
            this.Code = code;
        }
    }
}
