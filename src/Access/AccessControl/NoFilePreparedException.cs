using System;

namespace AccessControl
{
    /// <summary>
    /// The reader has no file prepared for the request (native error 0x1001B).
    /// </summary>
    public class NoFilePreparedException : Exception
    {
        public NoFilePreparedException()
        {
        }
    }
}
