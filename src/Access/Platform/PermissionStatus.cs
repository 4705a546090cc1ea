#nullable enable
namespace Platform
{
    public enum PermissionStatus
    {
        /// <summary>
        /// Unknown is zero, the default before any check.
        /// </summary>
        Unknown,
        Granted,
        Denied,
        // Image scales for the media service: A fits the screen, B keeps the original bytes, High
        // (any other) is the small list size.
        A,
        B,
        High
    }
}
