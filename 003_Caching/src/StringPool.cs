namespace Caching
{
    /// <summary>
    /// The caching library's table of hidden strings. Its data and decoder are not part of this
    /// source, so each accessor returns null (see the README).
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
            return null;
        }

        public static string GetString08()
        {
            return null;
        }

        public static string GetString09()
        {
            return null;
        }

        public static string GetString10()
        {
            return null;
        }

        public static string GetString11()
        {
            return null;
        }

        public static string GetString12()
        {
            return null;
        }

        public static string GetString13()
        {
            return null;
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
            return null;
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
            return null;
        }

        public static string GetString22()
        {
            return null;
        }

        public static string GetString23()
        {
            return null;
        }

        public static string GetString24()
        {
            return null;
        }

        public static string GetString25()
        {
            return null;
        }

        public static string GetString26()
        {
            return null;
        }

        public static string GetString27()
        {
            return null;
        }

        public static string GetString28()
        {
            return null;
        }

        public static string GetString29()
        {
            return null;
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
            return null;
        }

        public static string GetString46()
        {
            return null;
        }

        public static string GetString47()
        {
            return null;
        }

        public static string GetString48()
        {
            return null;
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
