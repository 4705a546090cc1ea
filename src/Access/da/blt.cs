namespace da
{
    /// <summary>
    /// The hidden-string table of the obfuscated classes (the accessors A.J and c.w read, and
    /// the notification types of the App's App.Notifications.cs): each accessor hands out one
    /// encoded string. Its data and decoder are not part of this source (see the README): every
    /// accessor returns null, except one whose every use is log text (the tag or text of a Log
    /// line), which returns string.Empty.
    /// </summary>
    public static class blt
    {
        public static string BW() => null;
        public static string Bw() => null;
        public static string E() => null;
        public static string P() => null;
        public static string R() => null;
        public static string aK() => null;
        public static string aL() => null;
        public static string aM() => null;
        public static string aN() => null;
        public static string aO() => null;
        public static string aP() => null;
        public static string aQ() => string.Empty;
        public static string aj() => null;
        public static string ak() => null;
        public static string al() => null;
        public static string am() => null;
        public static string an() => null;
        public static string ao() => null;
        public static string ap() => string.Empty;
        public static string aq() => string.Empty;
        public static string bV() => string.Empty;
        public static string bv() => string.Empty;
        public static string cC() => null;
        public static string cJ() => null;
        public static string cK() => null;
        public static string cL() => null;
        public static string cM() => null;
        public static string cN() => null;
        public static string cO() => null;
        public static string cP() => null;
        public static string cQ() => null;
        public static string ci() => null;
        public static string cj() => null;
        public static string ck() => null;
        public static string cl() => null;
        public static string cm() => null;
        public static string cn() => null;
        public static string co() => null;
        public static string cp() => null;
        public static string k() => null;
    }
}
