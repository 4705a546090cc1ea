/*
 * Pairs the lowest and highest NLog levels a logging rule enables; the constructor replaces both
 * defaults.
 */
namespace Cyteno.Core.NLog
{
    using global::NLog;

    public class NLogLevelRange
    {
        public LogLevel MinLevel { get; private set; } = LogLevel.Trace;
        public LogLevel MaxLevel { get; private set; } = LogLevel.Fatal;

        public NLogLevelRange(LogLevel minLevel, LogLevel maxLevel)
        {
            MinLevel = minLevel;
            MaxLevel = maxLevel;
        }
    }
}
