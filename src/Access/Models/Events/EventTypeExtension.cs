namespace com.cyrodor.Access.Models.Events
{
    public static class EventTypeExtension
    {
        /// <summary>
        /// The event type in words, from its name: WALLET_CONFIG_REQUESTED gives "Wallet config
        /// requested".
        /// </summary>
        public static string DescriptionText(this EventType eventType)
        {
            var words = eventType.ToString().Replace('_', ' ').ToLowerInvariant();
            return char.ToUpperInvariant(words[0]) + words.Substring(1);
        }
    }
}
