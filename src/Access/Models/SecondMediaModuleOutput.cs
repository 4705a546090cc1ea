
namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// NONE is 0 and is the default.
    /// </summary>
    public enum SecondMediaModuleOutput
    {
        NONE,
        HOST,
        // The alert mode SensorParamPage writes as the second sensor output SecondMediaAlert (no
        // section offers it yet).
        Alert
    }
}
