namespace AccessControl
{
    public partial class ReaderService
    {
        /// <summary>
        /// The reader configuration version the app writes. No value for it stands in the code; it
        /// only prefixes a log line (ReaderManager.Access), so it is empty.
        /// </summary>
        public const string LATEST_CONFIG_VERSION = "";
    }
}
