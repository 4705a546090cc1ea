/*
 * Message severity values: NONE, INFO, WARNING and ERROR, numbered 0 to 3.
 */
namespace com.cyrodor.Access.Models
{
    public enum MessageType
    {
        NONE,
        INFO,
        WARNING,
        ERROR
    }
}
