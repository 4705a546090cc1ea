/*
 * Adapts the LogService interface to an NLog Logger. Each method prefixes the message with the tag
 * and forwards it at the matching NLog level.
 */
using Xamarin.Forms;
namespace Cyteno.Core.Services
{
    public abstract class LogServiceImpl : LogService
    {
        private global::NLog.Logger iLogger;

        /// <summary>
        /// If the logger passed in is null, every method becomes a no-op.
        /// </summary>
        public LogServiceImpl(global::NLog.Logger logger)
        {
            iLogger = logger;
        }

        /// <summary>
        /// Tag "GPS" and message "started" give "GPS:started".
        /// </summary>
        private string buildMessage(string name, string message)
        {
            return name + ":" + message;
        }

        public virtual void Debug(string name, string message)
        {
            iLogger?.Debug(buildMessage(name, message));
        }

        public virtual void Error(string name, string message)
        {
            iLogger?.Error(buildMessage(name, message));
        }

        public virtual void Fatal(string name, string message)
        {
            iLogger?.Fatal(buildMessage(name, message));
        }

        public virtual void Info(string name, string message)
        {
            iLogger?.Info(buildMessage(name, message));
        }

        public virtual void Trace(string name, string message)
        {
            iLogger?.Trace(buildMessage(name, message));
        }

        /// <summary>
        /// Maps to NLog's Warn.
        /// </summary>
        public virtual void Warning(string name, string message)
        {
            iLogger?.Warn(buildMessage(name, message));
        }
    }
}
