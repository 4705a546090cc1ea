namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Keys of the values the app keeps in its secure storage.
    /// </summary>
    public static class StoreKeys
    {
        /// <summary>
        /// The Wi-Fi MAC address the server allocated to a reader; {0} is the reader's device id.
        /// </summary>
        public const string KEY_WIFI_MAC_ALLOCATED = "KEY_WIFI_MAC_ALLOCATED_{0}";
    }
}
