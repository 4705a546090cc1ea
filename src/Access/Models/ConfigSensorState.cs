namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The error state a reader's configuration run left behind; NONE_ERROR when it ended cleanly.
    /// </summary>
    public enum ConfigSensorState
    {
        NONE_ERROR = 0
    }
}
