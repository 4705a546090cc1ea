using System;

namespace AccessControl
{
    /// <summary>
    /// A transport error on the reader link that is worth retrying.
    /// </summary>
    public class ProtocolErrorException : Exception
    {
        public ProtocolErrorException(string message) : base(message)
        {
        }
    }
}
