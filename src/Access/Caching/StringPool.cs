namespace Caching
{
    /// <summary>
    /// The caching library's table of hidden strings. Its data and decoder are not part of this
    /// source, so each accessor returns null, except one whose every use is log text (the tag or
    /// text of a Log line), which returns string.Empty (see the README).
    /// </summary>
    public static class StringPool
    {
        public static string GetString00()
        {
            return null;
        }

        public static string GetString01()
        {
            return null;
        }

        public static string GetString02()
        {
            return null;
        }

        public static string GetString03()
        {
            return null;
        }

        public static string GetString04()
        {
            return null;
        }

        public static string GetString05()
        {
            return null;
        }

        public static string GetString06()
        {
            return null;
        }

        public static string GetString07()
        {
            return string.Empty;
        }

        public static string GetString08()
        {
            return string.Empty;
        }

        public static string GetString09()
        {
            return string.Empty;
        }

        public static string GetString10()
        {
            return string.Empty;
        }

        public static string GetString11()
        {
            return string.Empty;
        }

        public static string GetString12()
        {
            return null;
        }

        public static string GetString13()
        {
            return string.Empty;
        }

        public static string GetString14()
        {
            return null;
        }

        public static string GetString15()
        {
            return null;
        }

        public static string GetString16()
        {
            return null;
        }

        public static string GetString17()
        {
            return null;
        }

        public static string GetString18()
        {
            return string.Empty;
        }

        public static string GetString19()
        {
            return null;
        }

        public static string GetString20()
        {
            return null;
        }

        public static string GetString21()
        {
            return string.Empty;
        }

        public static string GetString22()
        {
            return string.Empty;
        }

        public static string GetString23()
        {
            return string.Empty;
        }

        public static string GetString24()
        {
            return string.Empty;
        }

        public static string GetString25()
        {
            return string.Empty;
        }

        public static string GetString26()
        {
            return string.Empty;
        }

        public static string GetString27()
        {
            return string.Empty;
        }

        public static string GetString28()
        {
            return string.Empty;
        }

        public static string GetString29()
        {
            return string.Empty;
        }

        public static string GetString30()
        {
            return null;
        }

        public static string GetString31()
        {
            return null;
        }

        public static string GetString44()
        {
            return null;
        }

        public static string GetString45()
        {
            return string.Empty;
        }

        public static string GetString46()
        {
            return string.Empty;
        }

        public static string GetString47()
        {
            return string.Empty;
        }

        public static string GetString48()
        {
            return string.Empty;
        }

        public static string GetString49()
        {
            return null;
        }

        public static string GetString50()
        {
            return null;
        }
    }
}
