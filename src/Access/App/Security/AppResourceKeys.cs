namespace App.Security
{
    /// <summary>
    /// Placeholders in the app's texts (used by AccountLoader, which puts the company name in
    /// place of MAKED_VALUE).
    /// </summary>
    public static class AppResourceKeys
    {
        public const string MAKED_VALUE = "{0}";
    }
}
