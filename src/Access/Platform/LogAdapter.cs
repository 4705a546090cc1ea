/*
 * Implements the access-control ILogService on top of the static Cyteno.Core log, so components
 * that only know the interface can still log. Tag and message pass through as given.
 */
namespace Platform
{
    /// <summary>
    /// Forwards each level unchanged to the Cyteno.Core log.
    /// </summary>
    public class LogAdapter : global::AccessControl.ILogService
    {
        public void Info(string tag, string message)
        {
            Cyteno.Core.Services.Log.Info(tag, message);
        }

        public void Debug(string tag, string message)
        {
            Cyteno.Core.Services.Log.Debug(tag, message);
        }

        public void Warning(string tag, string message)
        {
            Cyteno.Core.Services.Log.Warning(tag, message);
        }

        public void Error(string tag, string message)
        {
            Cyteno.Core.Services.Log.Error(tag, message);
        }
    }
}
