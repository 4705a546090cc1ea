/*
 * Static logging facade. It resolves an ILogManager from DependencyService and obtains one named
 * logger from it. Each write method returns at once when SetIgnoreLog(true) is in effect, except
 * Trace. Every call uses null-conditional access, so logging does nothing when no manager or
 * logger is available. The configuration methods forward log levels and file targets to the
 * manager.
 */
using System;
using Xamarin.Forms;
using Cyteno.Core.NLog;

namespace Cyteno.Core.Services
{
    public static class Log
    {
        /// <summary>
        /// The fixed name passed to GetLogger on both lookup paths.
        /// </summary>
        private const string LoggerName = "/Users/builder/build/workspace/cyrodor.access.xamarin.release/Core/Cyteno-Core-Xamarin/Cyteno.Core/Services/LogService.cs";
        /// <summary>
        /// Set only through SetIgnoreLog. All write methods except Trace check it.
        /// </summary>
        private static bool IsIgnoreLog;
        private static ILogManager LogManagerInstance;
        private static LogService LoggerInstance;
        private static ILogManager LogManager
        {
            get
            {
                // Resolves the manager and its logger together. If no manager is registered, both
                // stay null, and the lookup runs again on the next access.
                if (LogManagerInstance == null)
                {
                    LogManagerInstance = DependencyService.Get<ILogManager>();
                    LoggerInstance = LogManagerInstance?.GetLogger(LoggerName);
                }

                return LogManagerInstance;
            }
        }
        /// <summary>
        /// Replaces only the manager. A logger already cached from an earlier manager keeps being
        /// used.
        /// </summary>
        public static void SetLogManager(ILogManager manager)
        {
            LogManagerInstance = manager;
        }
        private static LogService Logger
        {
            get 
            {
                // Covers the case where the manager was injected through SetLogManager, so no
                // logger was fetched with it.
                if (LoggerInstance == null)
                {                    
                    LoggerInstance = LogManager?.GetLogger(LoggerName);
                }
                return LoggerInstance;
            }
        }

        public static void SetLevel(LogLevel level)
        {
            LogManager?.Config(level);
        }

        public static void EnableLogFile(LogLevel level)
        {
            LogManager?.ConfigLogFile(level);
        }
        
        public static void EnableSupportFile(LogLevel level)
        {
            LogManager?.ConfigSupportFile(level);
        }
        
        public static void EnableStatisticLogFile(LogLevel level)
        {
            LogManager?.ConfigLogStatisticFile(level);
        }

        public static void EnableEventStatisticLogFile(LogLevel level)
        {
            LogManager?.ConfigEventLogStatisticFile(level);
        }

        public static void EnableAdvancedTesting(LogLevel level)
        {
            LogManager?.ConfigLogAdvancedTestingFile(level);
        }

        public static string GetLogPath()
        {
            return LogManager?.GetLogPath();
        }

        public static string GetSupportLogPath()
        {
            return LogManager?.GetSupportLogPath();
        }

        public static string GetAdvancedTestingLogPath()
        {
            return LogManager?.GetAdvancedTestingLogPath();
        }

        public static void Debug(string name, string message)
        {
            if (IsIgnoreLog)
            {
                return;
            }
            
            Logger?.Debug(name, message);
        }

        public static void Error(string name, string message)
        {
            if (IsIgnoreLog)
            {
                return;
            }
            Logger?.Error(name, message);
        }

        /// <summary>
        /// A message of "save failed" gives "save failed &lt;ex.Message&gt; ====
        /// &lt;ex.StackTrace&gt;" at Error level.
        /// </summary>
        public static void Exception(string name, string message, Exception ex)
        {
            if (IsIgnoreLog)
            {
                return;
            }
            Logger?.Error(name, message + " " + ex.Message + " ==== " + ex.StackTrace);
        }

        /// <summary>
        /// A failure known only by its text (no exception object), logged as Exception does.
        /// </summary>
        public static void Exception(string name, string message, string detail)
        {
            if (IsIgnoreLog)
            {
                return;
            }
            Logger?.Error(name, message + " " + detail);
        }

        /// <summary>
        /// An exception met in a standard flow: logged as Exception does.
        /// </summary>
        public static void STD_Exception(string name, string message, Exception ex)
        {
            // Same output as Exception.
            Exception(name, message, ex);
        }

        /// <summary>
        /// Logs the message at the given level.
        /// </summary>
        public static void Write(string name, string message, LogLevel level)
        {
            // Level OFF drops the message. Any level not listed, such as DEBUG, goes to Debug.
            switch (level)
            {
                case LogLevel.FATAL:
                    Fatal(name, message);
                    break;
                case LogLevel.ERROR:
                    Error(name, message);
                    break;
                case LogLevel.WARNING:
                    Warning(name, message);
                    break;
                case LogLevel.INFO:
                    Info(name, message);
                    break;
                case LogLevel.OFF:
                    break;
                default:
                    Debug(name, message);
                    break;
            }
        }

        public static void Fatal(string name, string message)
        {
            if (IsIgnoreLog)
            {
                return;
            }
            Logger?.Fatal(name, message);
        }

        public static void Info(string name, string message)
        {
            if (IsIgnoreLog)
            {
                return;
            }
            Logger?.Info(name, message);
        }

        public static void Warning(string name, string message)
        {
            if (IsIgnoreLog)
            {
                return;
            }
            Logger?.Warning(name, message);
        }

        /// <summary>
        /// Writes even while SetIgnoreLog(true) is in effect.
        /// </summary>
        public static void Trace(string name, string message)
        {
            Logger?.Trace(name, message);
        }

        /// <summary>
        /// Writes at Trace level but, unlike Trace, honours the ignore flag.
        /// </summary>
        public static void Privacy(string name, string message)
        {
            if (IsIgnoreLog)
            {
                return;
            }

            Logger?.Trace(name, message);
        }

        public static void SetIgnoreLog(bool value)
        {
            IsIgnoreLog = value;
        }

        /// <summary>
        /// A message with no tag.
        /// </summary>
        public static void Debug(string message)
        {
            // The logger receives an empty tag, so LogServiceImpl prefixes the message with ":"
            // only.
            Debug(string.Empty, message);
        }

        public static void Error(string message)
        {
            Error(string.Empty, message);
        }

        /// <summary>
        /// The calling source file's name, as a log tag.
        /// </summary>
        public static string Tag([System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = "")
        {
            // When no argument is passed, C# supplies the calling file's path, so a caller in
            // Bar.cs gets "Bar".
            return System.IO.Path.GetFileNameWithoutExtension(callerFilePath);
        }
    }
}
