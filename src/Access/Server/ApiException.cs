using System;

namespace com.cyrodor.Access.Server
{
    /// <summary>
    /// An error answered by the organisation's server: its error code and message.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(int code, string error) : base(error)
        {
            this.code = code;
            this.error = error;
        }

        public int code { get; }

        public string error { get; }
    }
}
