namespace com.cyrodor.Access.Extentions
{
    /// <summary>
    /// Names of the animations the extensions start, so a later call can abort the same one.
    /// </summary>
    public static class Constants
    {
        public const string COLOR = "TransitionColor";

        /// <summary>
        /// The privacy policy's web page that CyroDor AboutPage opens (with the user and device
        /// as query): the server the settings point the app at; no other address is in the tree.
        /// </summary>
        public static string UrlPrivacyPolicyWebPage => com.cyrodor.Access.Models.Configuration.Get().ServerUrl;
    }
}
