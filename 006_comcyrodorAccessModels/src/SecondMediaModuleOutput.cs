
namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// NONE is 0 and is the default.
    /// </summary>
    public enum SecondMediaModuleOutput
    {
        NONE,
        HOST
    }
}
