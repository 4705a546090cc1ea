namespace Texts
{
    /// <summary>
    /// The strings the code reads from here are hidden in the first commit and their data is not in
    /// it: each accessor returns null.
    /// </summary>
    internal static class TextTable
    {
        public static string GetFirstText()
        {
            return null;
        }

        public static string GetSecondText()
        {
            return null;
        }
    }
}
