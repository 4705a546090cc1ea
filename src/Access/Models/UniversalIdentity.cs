/*
 * Three states: SHOW is 0, HIDE is 1 and DISABLED is 2.
 */
namespace com.cyrodor.Access.Models
{
    public enum UniversalIdentity
    {
        SHOW,
        HIDE,
        DISABLED
    }
}
