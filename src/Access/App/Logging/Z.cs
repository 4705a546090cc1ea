namespace App.Logging
{
    /// <summary>
    /// Carries one authentication outcome to the handlers of an authenticated event.
    /// </summary>
    public class Z : System.EventArgs
    {
        private readonly com.cyrodor.Access.Helper.Models.AuthenticationResult result;

        public Z(com.cyrodor.Access.Helper.Models.AuthenticationResult result)
        {
            this.result = result;
        }

        public com.cyrodor.Access.Helper.Models.AuthenticationResult A()
        {
            return result;
        }
    }
}
