using System;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// A reader refused a command; the message holds the reader's status word or native error id
    /// as hex text (e.g. "6D00").
    /// </summary>
    public class ReaderException : Exception
    {
        public ReaderException(string code) : base(code)
        {
        }
    }
}
