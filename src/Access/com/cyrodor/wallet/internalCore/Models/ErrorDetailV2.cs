using System;

namespace com.cyrodor.wallet.internalCore.Models
{
    
    /**
     * This calls cause Xamarin can't get waht is inside EventArgs e in android code 
     */
    public class ErrorDetailV2 
    {
        /**
         * Error Code
         */
        public String Code { get; set; } = String.Empty;

        /**
         * A message that describes the error that the server has encountered.
         */
        public String Message { get; set; } = String.Empty;

        /**
        * Error or exception type
        */
        public String Type { get; set; } = String.Empty;

        /// <summary>
        /// Defaults to "ErrorDetail", which TaskUtil.asAsync maps to BleException. Platform code
        /// must set the exact names that asAsync checks to get the other exception types.
        /// </summary>
        public string ExceptionType { get; set; } = "ErrorDetail";

        public ErrorDetailV2()
        { }

        /// <summary>
        /// Sets Type, not ExceptionType, so an error built this way still maps to BleException.
        /// </summary>
        public ErrorDetailV2(string type, string message)
        {
            Type = type;
            Message = message;
        }
    }
}
