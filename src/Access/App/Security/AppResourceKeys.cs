namespace App.Security
{
    /// <summary>
    /// Placeholders in the app's texts (missing from the first commit; written from its caller
    /// AccountLoader, which puts the company name in place of MAKED_VALUE).
    /// </summary>
    public static class AppResourceKeys
    {
        public const string MAKED_VALUE = "{0}";
    }
}
