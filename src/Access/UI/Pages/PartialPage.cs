namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Style names of the settings pages' cells (PrivacyPage): a cell given one runs the setup the
    /// theme registers under that name, if any (Draritia Theme.SetupCell).
    /// </summary>
    public static class PartialPage
    {
        public const string SECURITY_THEME = "Security";
    }
}
