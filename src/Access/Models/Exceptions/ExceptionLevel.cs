/*
 * Severity levels for exceptions, numbered 0 Info, 1 Warn and 2 Error.
 */
namespace com.cyrodor.Access.Models.Exceptions
{
    public enum ExceptionLevel
    {
        Info,
        Warn,
        Error
    }
}
