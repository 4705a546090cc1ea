namespace Platform
{
    /// <summary>
    /// The server environment the app talks to; v1_Demo is probed at its own address.
    /// </summary>
    public enum EnvironmentId
    {
        v1_Production,
        v1_Demo
    }
}
