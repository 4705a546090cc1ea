/*
 * Event arguments carrying one authentication result, set by the constructor and replaceable
 * through the public setter.
 */
namespace Platform {
    using System;
    using com.cyrodor.Access.Helper.Models;

    public class AuthenticationEventArgs : EventArgs {
        public AuthenticationResult Result { get; set; }
        public AuthenticationEventArgs(AuthenticationResult authenticationResult) {
            this.Result = authenticationResult;
        }
    }
}
