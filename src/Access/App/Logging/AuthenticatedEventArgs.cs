namespace App.Logging
{
    /// <summary>
    /// Carries one authentication outcome to the handlers of an authenticated event.
    /// </summary>
    public class AuthenticatedEventArgs : System.EventArgs
    {
        private readonly com.cyrodor.Access.Helper.Models.AuthenticationResult result;

        public AuthenticatedEventArgs(com.cyrodor.Access.Helper.Models.AuthenticationResult result)
        {
            this.result = result;
        }

        public com.cyrodor.Access.Helper.Models.AuthenticationResult GetResult()
        {
            return result;
        }
    }
}
