/*
 * Returns LogService loggers, passing the caller's source file path that the compiler fills in via
 * CallerFilePath. Also sets a LogLevel for the general, support, statistics and advanced-testing
 * logs, and reports the paths of three of them.
 */
using System.Runtime.CompilerServices;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace Cyteno.Core.NLog
{
    public interface ILogManager
    {
        LogService GetLogger([CallerFilePath] string callerFilePath = "");

        void Config(LogLevel level);
        void ConfigLogFile(LogLevel level);
        void ConfigSupportFile(LogLevel level);
        void ConfigLogStatisticFile(LogLevel level);
        void ConfigEventLogStatisticFile(LogLevel level);
        void ConfigLogAdvancedTestingFile(LogLevel level);

        string GetLogPath();
        string GetAdvancedTestingLogPath();
        string GetSupportLogPath();
    }
}
