using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.Utils
{
    /// <summary>
    /// The names under which a portal lists this app: its own name, and its package name for the
    /// test build.
    /// </summary>
    public static class AppInfo
    {
        public static string APP_NAME => TranslationData.APP_NAME;

        public static string APP_NAVE_TEST => TranslationData.APP_PACKAGE_NAME;
    }
}
