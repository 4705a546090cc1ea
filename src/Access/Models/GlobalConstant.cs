namespace com.cyrodor.Access.Models
{
    public static class GlobalConstant
    {
        /// <summary>
        /// The MFA identifier of an account whose organisation sets none: sign in by id and password.
        /// </summary>
        public const string DefaultMfaIdAndPasswordForUserLogin = "DEFAULT";
    }
}
