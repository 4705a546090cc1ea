namespace com.cyrodor.Access.UI
{
    /// <summary>
    /// The look of the sign-in pages: the background colour (hex) the wallet password page paints
    /// itself with, the same blue the other sign-in pages use.
    /// </summary>
    public class LoginSettings
    {
        public static LoginSettings Instance { get; } = new LoginSettings();

        public string BackgroundColor { get; set; } = "#2C527C";
    }
}
