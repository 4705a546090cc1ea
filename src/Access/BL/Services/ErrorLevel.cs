/*
 * Error levels numbered implicitly from zero, Crash first and Info last.
 */
namespace com.cyrodor.Access.BL.Services
{
    public enum ErrorLevel
    {
        Crash,
        Hang,
        Delay,
        Unhandle,
        Info
    }
}
