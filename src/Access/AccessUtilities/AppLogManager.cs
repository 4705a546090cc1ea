/*
 * Sets up NLog to write to the console and hands out loggers wrapped in AppLogService. The
 * constructor stores the debug flag and the logger name. Each GetLogger call builds a new
 * configuration and assigns it to the process-wide NLog LogManager, so the most recent call
 * decides the levels used by every logger. The log path is computed once per process.
 */
using NLog;
using LogLevel = NLog.LogLevel;
using System.IO;
using System.Runtime.CompilerServices;
using Messages;
using Cyteno.Core.Services;

namespace AccessUtilities
{
    public class AppLogManager : Cyteno.Core.NLog.NLogManagerImpl
    {
        private const string DefaultTag = "Pelririo Tool";

        #region Fields 
        private bool showDebug;
        private string tag = LogMessages.DefaultTag();
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public AppLogManager(bool showDebug = false, string name = DefaultTag)
        {
            this.showDebug = showDebug;
            this.tag = name;
        }

        /// <summary>
        /// Obtiene la ruta del archivo log dependiendo de la plataforma
        /// </summary>
        public override string GetLogPath()
        {
            return logPath;
        }

        /// <summary>
        /// Static and computed once, with the platform's directory separator (for example '/' on
        /// Linux, '\' on Windows) substituted into the formatted template.
        /// </summary>
        static readonly string logPath = string.Format(LogMessages.TagLogs(), Path.DirectorySeparatorChar);

        public override LogService GetLogger([CallerFilePath] string callerFilePath = "")
        {
            var config = new NLog.Config.LoggingConfiguration();
            // With debug on, every level from Trace to Fatal reaches the console; otherwise only
            // Error and Fatal do.
            if (this.showDebug)
            {
                config.AddRule(LogLevel.Trace, LogLevel.Fatal, new NLog.Targets.ConsoleTarget(), LogMessages.LoggerTag());
            }
            else
            {
                config.AddRule(LogLevel.Error, LogLevel.Fatal, new NLog.Targets.ConsoleTarget(), LogMessages.LoggerTag());
            }

            // This replaces the global configuration, so rules set by an earlier GetLogger call
            // from any instance are discarded.
            LogManager.Configuration = config;

            // The logger is named by the tag given to the constructor, or DefaultTag when no name
            // was passed.
            return new AppLogService(LogManager.GetLogger(this.tag));
        }

        public override bool ForceCreateLogDir(string path)
        {
            return true;
        }

        #endregion
    }

    public class AppLogService : Cyteno.Core.Services.LogServiceImpl
    {
        public AppLogService(Logger logger) : base(logger)
        {
        }
    }
}
