/*
 * An exception that carries a DFUError. All three constructors set it through init, and
 * TaskUtil.asAsync builds one from a numeric message. The protected setter lets subclasses change
 * it.
 */
using System;
namespace com.cyrodor.wallet.authV2.Models.Exception
{
    public class DFUException : System.Exception 
    {
    
        public DFUError ErrorCode
        {
            get;
            protected set;
        }
    

        public DFUException(DFUError code) 
        {
            this.init(code);
        }

        public DFUException(DFUError code, string message) : base(message)
        {

            this.init(code);
        }

        public DFUException(DFUError code, string message, System.Exception innerException) : base(message, innerException)
        {

            this.init(code);
        }

        private void init(DFUError code)
        {
            this.ErrorCode = code;
        
        }

  }
}
