namespace AccessControl
{
    /// <summary>
    /// Disconnected is zero, so a new ConnectionState starts as Disconnected.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting,
        Failed,
        Lost
    }
}
