namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The ST BLE chip of a USB reader. UNKNOWN until the reader has reported it.
    /// </summary>
    public enum StmChipType
    {
        UNKNOWN = 0,
        STEVAL_IDB008VZ = 1
    }
}
