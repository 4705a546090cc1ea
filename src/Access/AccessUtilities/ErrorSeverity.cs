/*
 * Severity levels and operation kinds, numbered implicitly from zero, with Info first.
 */
namespace AccessUtilities
{
    public enum ErrorSeverity
    {
        Info,
        Warning,
        Error,
        Read,
        Write,
        Remove,
        A,
        B,
        a
    }
}
