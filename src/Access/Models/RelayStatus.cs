/*
 * Relay states; UNKNOWN is 0, so a default value reads as unknown.
 */
namespace com.cyrodor.Access.Models
{
    public enum RelayStatus
    {
        UNKNOWN,
        OPEN,
        CLOSE
    }
}
