namespace Platform
{
    /// <summary>
    /// Names of the media sub-folders MediaService keeps and cleans; no other file gives their
    /// values.
    /// </summary>
    public static class FolderCst
    {
        public const string PREF_CACHE = "Cache";
        public const string PRODUCTION = "Production";
        public const string DEMO = "Demo";
    }
}
