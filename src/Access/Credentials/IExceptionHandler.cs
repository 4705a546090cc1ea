namespace Credentials
{
    /// <summary>
    /// Handles an exception raised inside the SDK; the result tells whether it was handled.
    /// </summary>
    public interface IExceptionHandler
    {
        System.Threading.Tasks.Task<bool> ExceptionHandled(System.Exception exception, bool flag = false);
    }
}
