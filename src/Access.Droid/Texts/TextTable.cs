namespace Texts
{
    /// <summary>
    /// The strings the code reads from here are hidden and their data is not part of this source:
    /// each accessor returns null.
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
