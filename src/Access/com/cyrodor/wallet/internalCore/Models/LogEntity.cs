/*
 * Log levels ordered TRACE = 0 up to ERROR = 4, and a settings object that keeps the level as its
 * name string, INFO by default.
 */
namespace com.cyrodor.wallet.internalCore.Models
{
    public enum LogLevel : int
    {
        TRACE,
        DEBUG,
        INFO,
        WARNING,
        ERROR
    }
    public class LogEntity
    {
        public string id = "ID";
        public string logLevel { get; set; } = LogLevel.INFO.ToString();
        public bool isDebugLogEnabled { get; set; }
        public bool writeLogEnabled {get;set;}
        public bool showThreadInfo { get; set; }
    }
}
