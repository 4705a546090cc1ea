/*
 * Enums for a session's mode and its connection status, where each zero member is the default
 * value.
 */
namespace Bluemobkey
{
    public enum SessionMode
    {
        None = 0,
        Passive = 1,
        Active = 2
    }

    public enum SessionStatus
    {
        /// <summary>
        /// Any unassigned status field reads as this.
        /// </summary>
        Unknown = 0,
        Idle = 1,
        Scanning = 2,
        Connecting = 3,
        Connected = 4,
        Authenticating = 5,
        Authenticated = 6,
        Disconnected = 7,
        Error = 8
    }
}
