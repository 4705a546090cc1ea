namespace com.cyrodor.Access.Extentions
{
    /// <summary>
    /// Names of the animations the extensions start, so a later call can abort the same one.
    /// </summary>
    public static class Constants
    {
        public const string COLOR = "TransitionColor";
    }
}
