namespace Platform
{
    /// <summary>
    /// Names of the media sub-folders MediaService keeps and cleans; the first commit names them
    /// but does not hold them.
    /// </summary>
    public static class FolderCst
    {
        public const string PREF_CACHE = "Cache";
        public const string PRODUCTION = "Production";
        public const string DEMO = "Demo";
    }
}
