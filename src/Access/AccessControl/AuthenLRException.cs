using System;

namespace AccessControl
{
    /// <summary>
    /// A long-range authentication was refused by the reader with a status word.
    /// </summary>
    public class AuthenLRException : Exception
    {
        public int StatusCode { get; }

        public AuthenLRException(int statusCode, string message = null) : base(message)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// The status word as four hex digits, e.g. 0x6988 gives "6988".
        /// </summary>
        public string HexResponseCode()
        {
            return StatusCode.ToString("X4");
        }
    }
}
