using System;

namespace AccessControl
{
    /// <summary>
    /// Exception carrying a ReaderEventCode; every constructor stores the code, and subclasses may
    /// replace it through SetCode.
    /// </summary>
    public class ResultException : Exception
    {
        private ReaderEventCode _errorCode;

        public ResultException(ReaderEventCode code)
        {
            ApplyCode(code);
        }

        public ResultException(ReaderEventCode code, string message) : base(message)
        {
            ApplyCode(code);
        }

        public ResultException(ReaderEventCode code, string message, Exception innerException) : base(message, innerException)
        {
            ApplyCode(code);
        }

        public ReaderEventCode GetCode()
        {
            return _errorCode;
        }

        protected void SetCode(ReaderEventCode value)
        {
            _errorCode = value;
        }

        private void ApplyCode(ReaderEventCode code)
        {
            SetCode(code);
        }
    }

    /// <summary>
    /// Like ResultException but typed by a ScanFilter value, and not derived from ResultException,
    /// so catching that type misses it.
    /// </summary>
    public class StatusException : Exception
    {
        private ScanFilter _errorCode;

        public StatusException(ScanFilter code, string message) : base(message)
        {
            SetCode(code);
        }

        public ScanFilter GetCode()
        {
            return _errorCode;
        }

        protected void SetCode(ScanFilter value)
        {
            _errorCode = value;
        }
    }
}
