using System;

namespace AccessControl
{
    /// <summary>
    /// The client credential was refused on the reader link (native error 0x1001C).
    /// </summary>
    public class StompClientCredentialException : Exception
    {
        public StompClientCredentialException(string message) : base(message)
        {
        }
    }
}
