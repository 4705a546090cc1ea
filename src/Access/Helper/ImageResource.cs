namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The images the dialogs of the sensor parameter pages show (used by BaseParamsPage); the
    /// file ships with the app's images.
    /// </summary>
    public static class ImageResource
    {
        public const string ic_config_fail = "ic_config_fail.png";
    }
}
