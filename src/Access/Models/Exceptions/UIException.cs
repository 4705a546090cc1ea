/*
 * An exception that carries a numeric code and a message constant for the UI, with a level that is
 * Error unless the three-argument constructor sets another; Message stays at the base default.
 */
using System;

namespace com.cyrodor.Access.Models.Exceptions
{
    public class UIException : Exception
    {
        public int Code { get; }

        public string ErrorMessageConstant { get; }

        public ExceptionLevel ExceptionLevel { get; } = ExceptionLevel.Error;

        public UIException(int code, string errorMessageConstant) : base()
        {
            this.Code = code;
            this.ErrorMessageConstant = errorMessageConstant;
        }

        public UIException(ExceptionLevel exceptionLevel, int code, string errorMessageConstant) : base()
        {
            this.ExceptionLevel = exceptionLevel;

            this.Code = code;
            this.ErrorMessageConstant = errorMessageConstant;
        }
    }
}
