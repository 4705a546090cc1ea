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
        Denied
    }
}
