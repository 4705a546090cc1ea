/*
 * Builds NLog configuration in code: a console target and several named file targets, each behind
 * an asynchronous wrapper. The constructor calls Config(INFO), which creates the configuration
 * once; later Config calls only swap the console rule. InternalConfigLogFile creates the
 * configuration first if needed, then drops any rule and target carrying the file's name and,
 * unless the level is OFF, adds a fresh file target and rule, so each Config* call replaces the
 * previous setup of that file. Every change ends by reapplying the configuration so loggers
 * already created follow it. Subclasses supply loggers and may override folders and directory
 * creation.
 */
namespace Cyteno.Core.NLog
{
    using System.Collections.Generic;
    using System.Linq;
    using global::NLog;
    using global::NLog.Filters;
    using global::NLog.Config;
    using global::NLog.Layouts;
    using global::NLog.Targets;
    using global::NLog.Targets.Wrappers;
    using Cyteno.Core.Services;
    using Xamarin.Forms.Internals;
    using System.IO;
    using System.Runtime.CompilerServices;
    using LogLevel = Cyteno.Core.Services.LogLevel;

    public abstract class NLogManagerImpl : ILogManager
    {
        /// <summary>
        /// Year, month and day digits used in both the active file name and archive names, giving
        /// one active file per day.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyyMMdd";
        /// <summary>
        /// Timestamp, upper-case level and message separated by pipes.
        /// </summary>
        private const string LOG_FORMAT_LAYOUT = "${longdate}|${level:uppercase=true}|${message}";
        private const string STATS_LOG_FORMAT_LAYOUT = "${message}";
        private const string ADVANCED_TESTING_LOG_FORMAT_LAYOUT = "${message}";
        private const string LOG_FILE_NAME = "Log";
        private const string LOG_FOLDER = "Log";
        private const string LOG_STATS_NAME = "Stats";
        private const string LOG_EVENT_STATS_NAME = "EventStats";
        private const string LOG_SUPPORT_NAME = "Support";
        private const string LOG_ADVANCED_TESTING_NAME = "AdvancedTesting";
        private const string LOG_SUPPORT_FOLDER = "Support";
        private const string LOG_ADVANCED_TESTING_FOLDER = "AdvancedTesting";
        /// <summary>
        /// Used as the archive file count for the support file, which archives every minute, so
        /// about the last ten archived files are kept.
        /// </summary>
        public const int KEEP_SUPPORT_FILES_IN_MINUTES = 10;
        /// <summary>
        /// Archive file count for the other files, which archive daily.
        /// </summary>
        public const int KEEP_DEBUG_FILES_IN_DAYS = 2;

        /// <summary>
        /// Null until the first Config call; tells Config whether to build everything or only
        /// replace the console rule.
        /// </summary>
        private LoggingConfiguration iConfig;
        /// <summary>
        /// The console rule has no name, so this reference is the only way to find it again for
        /// removal.
        /// </summary>
        private LoggingRule iConsoleRule;

        /// <summary>
        /// Kept so a later Config call can attach its new rule to the same console wrapper instead
        /// of building another.
        /// </summary>
        private AsyncTargetWrapper asyncConsoleWrapper;

        /// <summary>
        /// Each entry becomes a "not contains" clause of the support file condition, so any message
        /// containing one of these substrings is left out of that file.
        /// </summary>
        private readonly IList<string> ignoreSupportFileLog = new List<string>
        {
            "AuthV2",
            "sendLF",
            "OpenDoor",
            "ReaderAccessControl",
            "Stats",
            "DesfireDataManager",
            "ReaderManager",
            "UIHelperImpl",
            "Leashing",
            "Scanning",
            "AccessReport",
            "CredentialCachingHelper",
            "DoorAuthResultUtil",
            "Shaked",
            "AuthenticateByLfOrHf",
            "AccessRule",
            "AuthenticateWithCredential",
            "beaconing",
            "Antipassback",
            "AuthenticationResult",
            "GPS_Service",
            "Location",
            "AUTHENTICATE RESULT",
            "GPSImpl",
            "AccessibleCardSystemIDs",
            "Vibration"
        };

        /// <summary>
        /// Maps the app's levels to NLog ranges; every range tops out at Fatal except OFF, which is
        /// Off to Off.
        /// </summary>
        private IDictionary<LogLevel, NLogLevelRange> iLevelMapping = new Dictionary<LogLevel, NLogLevelRange>
        {
            { LogLevel.ALL, new NLogLevelRange(global::NLog.LogLevel.Trace, global::NLog.LogLevel.Fatal) },
            { LogLevel.DEBUG, new NLogLevelRange(global::NLog.LogLevel.Debug, global::NLog.LogLevel.Fatal) },
            { LogLevel.ERROR, new NLogLevelRange(global::NLog.LogLevel.Error, global::NLog.LogLevel.Fatal) },
            { LogLevel.FATAL, new NLogLevelRange(global::NLog.LogLevel.Fatal, global::NLog.LogLevel.Fatal) },
            { LogLevel.INFO, new NLogLevelRange(global::NLog.LogLevel.Info, global::NLog.LogLevel.Fatal) },
            { LogLevel.OFF, new NLogLevelRange(global::NLog.LogLevel.Off, global::NLog.LogLevel.Off) },
            { LogLevel.WARNING, new NLogLevelRange(global::NLog.LogLevel.Warn, global::NLog.LogLevel.Fatal) }
        };

        public NLogManagerImpl()
        {
            // Creates the console setup at INFO so logging works before any other Config* call.
            Config(LogLevel.INFO);
        }

        private void reapplyConfiguration()
        {
            // Reassigning the configuration and then reconfiguring existing loggers makes loggers
            // already handed out apply the changed rules.
            global::NLog.LogManager.Configuration = global::NLog.LogManager.Configuration.Reload();
            global::NLog.LogManager.ReconfigExistingLoggers();
        }

        private void tryRemoveOldConsoleRule()
        {
            var loggingRules = global::NLog.LogManager.Configuration.LoggingRules;

            if (loggingRules != null && loggingRules.Count > 0)
            {
                // The console rule is created without a rule name, so it is found by the
                // reference kept in iConsoleRule.
                var consoleRule = loggingRules.FirstOrDefault(rule => ReferenceEquals(rule, iConsoleRule));

                if (consoleRule != null)
                {
                    global::NLog.LogManager.Configuration.LoggingRules.Remove(consoleRule);
                }
            }
        }

        public void Config(LogLevel level)
        {
            var ConsoleTarget = "console";

            if (iConfig == null)
            {
                iConfig = new LoggingConfiguration();

                // Create target
                var target = new ConsoleTarget();

                // Set Layout
                target.Layout = LOG_FORMAT_LAYOUT;

                // Add async wrapper
                asyncConsoleWrapper = buildAsyncWrapper(target);
                iConfig.AddTarget(ConsoleTarget, asyncConsoleWrapper);

                // "*" matches every logger name, so the console receives all messages within the
                // mapped range.
                iConsoleRule = new LoggingRule("*", iLevelMapping[level].MinLevel, iLevelMapping[level].MaxLevel, asyncConsoleWrapper);
                iConfig.LoggingRules.Add(iConsoleRule);
                global::NLog.LogManager.Configuration = iConfig;
            }
            else
            {
                // The old rule is removed before any new one is added, so repeated calls never
                // leave several console rules.
                tryRemoveOldConsoleRule();

                if (level == LogLevel.OFF)
                {
                    // For OFF no new rule is added and the console target registered under
                    // "console" is removed.
                    global::NLog.LogManager.Configuration.RemoveTarget(ConsoleTarget);
                }
                else
                {
                    iConsoleRule = new LoggingRule("*", iLevelMapping[level].MinLevel, iLevelMapping[level].MaxLevel, asyncConsoleWrapper);
                    global::NLog.LogManager.Configuration.LoggingRules.Add(iConsoleRule);
                }

                // https://github.com/NLog/NLog/wiki/Change-LogLevel-on-the-fly
                reapplyConfiguration();
            }
        }

        private AsyncTargetWrapper buildAsyncWrapper(global::NLog.Targets.Target target)
        {
            return new AsyncTargetWrapper(target)
            {
                QueueLimit = 100, // 100 log entries will be saved in memory. This count may change. (default 10 000)
                OverflowAction = AsyncTargetWrapperOverflowAction.Grow // In case of buffer overflow, the queue grows beyond the limit instead of discarding or blocking
            };
        }

        private void InternalConfigLogFile(LogLevel level, string logName = LOG_FILE_NAME, string logFormatLayout = LOG_FORMAT_LAYOUT, IEnumerable<Filter> filters = null)
        {
            // Creating the configuration here also sets the console to this file's level when no
            // Config call came first.
            if (iConfig == null)
                Config(level);

            var conf = global::NLog.LogManager.Configuration;

            // File rules are named after their log, so a repeated call for the same log finds and
            // replaces the earlier rule.
            var logRule = conf.LoggingRules.FirstOrDefault(rule => rule.RuleName == logName);

            if (logRule != null)
            {
                conf.LoggingRules.Remove(logRule);
            }

            // The target is removed even when the level is OFF, which is how OFF disables that
            // file.
            conf.RemoveTarget(logName);

            if (level != LogLevel.OFF)
            {
                var isSupportFile = string.Equals(logName, LOG_SUPPORT_NAME);

                var isAdvancedTestingFile = string.Equals(logName, LOG_ADVANCED_TESTING_NAME);

                // Support and AdvancedTesting files get their own folders; all other logs share
                // the Log folder.
                var logPath = GetLogPath();

                if(isSupportFile)
                {
                    logPath = GetSupportLogPath();
                }
                else if (isAdvancedTestingFile)
                {
                    logPath = GetAdvancedTestingLogPath();
                }

                // The default returns true; an override returning false skips adding the target,
                // yet the configuration is still reapplied.
                if (ForceCreateLogDir(logPath))
                {
                    // For "Stats" this gives "Stats.${date:format=yyyyMMdd}.txt"; NLog renders the
                    // date layout per entry, so each day writes to its own file name.
                    var logFileName = logName + ".${date:format=" + DATE_TIME_FORMAT +"}.txt";

                    // Files also archive once they exceed 26214400 bytes (25 × 1024 × 1024);
                    // archive names fill {#} with date and sequence number.
                    var fileTarget = new FileTarget
                    {
                        FileName = Path.Combine(logPath, logFileName),
                        ArchiveEvery = isSupportFile ? FileArchivePeriod.Minute : FileArchivePeriod.Day,
                        MaxArchiveDays = 7,
                        ArchiveFileName = Path.Combine(logPath, logName + ".{#}.txt"),
                        ArchiveNumbering = ArchiveNumberingMode.DateAndSequence,
                        ArchiveDateFormat = DATE_TIME_FORMAT,
                        Layout = logFormatLayout,
                        MaxArchiveFiles = isSupportFile ? KEEP_SUPPORT_FILES_IN_MINUTES : KEEP_DEBUG_FILES_IN_DAYS,
                        ArchiveAboveSize = 26214400
                    };

                    var asyncWrapper = buildAsyncWrapper(fileTarget);

                    // Named after the log so the lookup above can find this rule on the next call.
                    var iFileRule = new LoggingRule(logName);
                    iFileRule.Targets.Add(asyncWrapper);
                    iFileRule.LoggerNamePattern = "*";

                    iFileRule.EnableLoggingForLevels(iLevelMapping[level].MinLevel, iLevelMapping[level].MaxLevel);

                    if (filters != null)
                    {
                        // Each filter's condition is evaluated against the entry; these filters
                        // mark entries whose condition holds for logging.
                        filters.ForEach(filter => { iFileRule.Filters.Add(filter); });
                    }

                    // The target is registered under the log's name so RemoveTarget above can drop
                    // it on the next call.
                    conf.AddTarget(logName, asyncWrapper);
                    conf.LoggingRules.Add(iFileRule);
                }
            }

            // https://github.com/NLog/NLog/wiki/Change-LogLevel-on-the-fly
            reapplyConfiguration();
        }

        public void ConfigLogFile(LogLevel level)
        {
            InternalConfigLogFile(level);
        }

        public void ConfigSupportFile(LogLevel level)
        {
            // The support file takes every message that contains none of the ignored substrings.
            InternalConfigLogFile(level: level, logName: LOG_SUPPORT_NAME, logFormatLayout: LOG_FORMAT_LAYOUT, filters: new ConditionBasedFilter[] { new ConditionBasedFilter { Condition = buildSupportFileFilter(), Action = FilterResult.Log } });
        }

        private string buildSupportFileFilter()
        {
            var filter = new List<string>();

            ignoreSupportFileLog.ForEach(i =>
            {
                // For "Vibration" this yields not contains('${message}','Vibration'); the doubled
                // braces produce a literal ${message}.
                var entry = $"not contains('${{message}}','{i}')";

                filter.Add(entry);
            });

            // Joining with " and " means a message passes only if it contains none of the entries;
            // an empty list would give an empty condition.
            return string.Join(" and ", filter);
        }

        public void ConfigLogStatisticFile(LogLevel level)
        {
            // Same "Stats" condition as the event statistics file; the two differ only in name, so
            // both receive the same entries.
            InternalConfigLogFile(level: level, logName: LOG_STATS_NAME, logFormatLayout: STATS_LOG_FORMAT_LAYOUT, filters: new ConditionBasedFilter[] { new ConditionBasedFilter { Condition = "contains('${message}','Stats')", Action = FilterResult.Log } });
        }

        public void ConfigEventLogStatisticFile(LogLevel level)
        {
            InternalConfigLogFile(level: level, logName: LOG_EVENT_STATS_NAME, logFormatLayout: STATS_LOG_FORMAT_LAYOUT, filters: new ConditionBasedFilter[] { new ConditionBasedFilter { Condition = "contains('${message}','Stats')", Action = FilterResult.Log } });
        }

        public void ConfigLogAdvancedTestingFile(LogLevel level)
        {
            InternalConfigLogFile(level: level, logName: LOG_ADVANCED_TESTING_NAME, logFormatLayout: ADVANCED_TESTING_LOG_FORMAT_LAYOUT, filters: new ConditionBasedFilter[] { new ConditionBasedFilter { Condition = "contains('${message}','AdvancedTesting')", Action = FilterResult.Log } });
        }

        public virtual string GetLogPath()
        {
            // A subfolder of the Personal device folder, joined with '/'.
            return $"{Device.Path(DeviceFolder.Personal)}/{LOG_FOLDER}";
        }

        public virtual string GetAdvancedTestingLogPath()
        {
            return $"{Device.Path(DeviceFolder.Personal)}/{LOG_ADVANCED_TESTING_FOLDER}";
        }

        public virtual string GetSupportLogPath()
        {
            return $"{Device.Path(DeviceFolder.Personal)}/{LOG_SUPPORT_FOLDER}";
        }

        /// <summary>
        /// Default reports success without creating anything; an override creates the directory and
        /// returns whether it exists.
        /// </summary>
        public virtual bool ForceCreateLogDir(string path)
        {
            return true;
        }

        /// <summary>
        /// When the argument is omitted, the compiler passes the calling source file's path.
        /// </summary>
        public abstract LogService GetLogger([CallerFilePath] string callerFilePath = "");
    }
}
