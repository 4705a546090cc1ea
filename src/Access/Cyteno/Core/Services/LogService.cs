/*
 * Logger returned by ILogManager.GetLogger, with one method per severity, each taking a name and a
 * message.
 */
namespace Cyteno.Core.Services
{
    public interface LogService
    {
        void Debug(string name, string message);
        void Error(string name, string message);
        void Fatal(string name, string message);
        void Info(string name, string message);
        void Warning(string name, string message);
        void Trace(string name, string message);
    }
}
