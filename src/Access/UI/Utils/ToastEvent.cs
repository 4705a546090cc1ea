namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// The error codes the sign-in page's toasts report (Toast.Error(int, ...)); each is the code
    /// the other pages show for the same message.
    /// </summary>
    public static class ToastEvent
    {
        // LOGIN_USERNAME_EMPTY
        public const int ARG_BAD_USERNAME = 112;
        // ERROR_USERNAME_NOT_MATCH
        public const int ARG_ERROR_USERNAME_NOT_MATCH = 118;
        // LOGIN_SERVER_URL_EMPTY
        public const int ARG_BAD_SERVER_URL = 132;
    }
}
