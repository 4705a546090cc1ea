/*
 * Exception tagged with a DFUError code; each constructor passes its message and inner exception
 * to the base class and records the code through init, while the protected setter lets subclasses
 * change it later.
 */
using System;

namespace com.cyrodor.wallet.internalCore.Models.Exception
{
    public class DFUException : System.Exception
    {

        public DFUError ErrorCode { get; protected set; }

        public DFUException(DFUError code)
        {
            init(code);
        }

        public DFUException(DFUError code, string message) : base(message)
        {
            init(code);
        }


        public DFUException(DFUError code, string message, System.Exception innerException) : base(message, innerException)
        {
            init(code);
        }

        private void init(DFUError code)
        {
            ErrorCode = code;
        }
    }
}
