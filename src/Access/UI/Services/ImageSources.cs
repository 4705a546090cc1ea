namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// Image files UIService shows (the art itself is not in the tree).
    /// </summary>
    public static class ImageSources
    {
        public const string LogoImage = "Cyrodor_Logo_White.png";
        public const string CloseSquare = "action_close_white.png";
    }

    /// <summary>
    /// Icon files UIService shows (the art itself is not in the tree).
    /// </summary>
    public static class Icons
    {
        public const string Lock = "ic_lock.png";
    }
}
