namespace com.cyrodor.Access.Utilities
{
    /// <summary>
    /// Values the configuration derives from a reader's serial.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The reader's MAC address (hex, 6 bytes) as its serial carries it: the first twelve hex
        /// characters.
        /// </summary>
        public static string GetMacFromSerial(string serial)
        {
            return serial.Substring(0, 12);
        }
    }
}
