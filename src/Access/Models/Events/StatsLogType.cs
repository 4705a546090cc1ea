/*
 * Labels a statistics log entry with one of six kinds.
 */
namespace com.cyrodor.Access.Models.Events
{
    public enum StatsLogType
    {
        Stats,
        AdvancedTesting,
        Invalid,
        POST,
        TAG,
        LEASHING
    }
}
