namespace Credentials
{
    /// <summary>
    /// Handles an exception raised inside the SDK; the result tells whether it was handled.
    /// </summary>
    public interface G
    {
        System.Threading.Tasks.Task<bool> ExceptionHandled(System.Exception exception, bool flag = false);
    }

    /// <summary>
    /// Turns translation keys into display text.
    /// </summary>
    public interface k
    {
        string Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY key);
        string TranslateKeyString(string key);
    }
}
