/*
 * An exception that carries a TokenKind code along with the usual message and inner exception;
 * each of the three constructors routes the code through InitializeErrorCode to the protected
 * setter.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Auth
{
    public class CodedException : Exception
    {
        public CodedException(TokenKind code)
        {
            this.InitializeErrorCode(code);
        }

        public CodedException(TokenKind code, string message) : base(message)
        {
            this.InitializeErrorCode(code);
        }

        public CodedException(TokenKind code, string message, Exception innerException) : base(message, innerException)
        {
            this.InitializeErrorCode(code);
        }

        [SpecialName]
        public TokenKind GetErrorCode() => errorCode;

        /// <summary>
        /// Protected, so only derived exceptions can replace the code after construction; everyone
        /// else can only read it.
        /// </summary>
        [SpecialName]
        protected void SetErrorCode(TokenKind value) => errorCode = value;

        private TokenKind errorCode;

        private void InitializeErrorCode(TokenKind code)
        {
            this.SetErrorCode(code);
        }
    }
}
