using System.Threading.Tasks;
using AccountClient;
using App.Auth;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using EventType = com.cyrodor.Access.Models.Events.EventType;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Tags a timed reader action for the statistics log: startTag opens the tag on the reader,
    /// endTag closes it with the action's result (App.Auth.EventTracker publishes it).
    /// </summary>
    public static class StatsManager
    {
        public class StatsTagData
        {
            public Reader reader { get; set; }
            public string tag { get; set; }
            public EventType eventType { get; set; }
            public StatsLogType statsLogType { get; set; }
        }

        public class StatsTagPostData
        {
            public Reader reader { get; set; }
            public EventResult eventResult { get; set; }
        }

        public static Task startTag(StatsTagData data)
        {
            var request = new TagEventRequest();
            request.SetReader(data.reader);
            request.SetEventTag(data.tag);
            request.SetEventType(data.eventType);
            request.SetStatsLogType(data.statsLogType);
            EventTracker.startTag(request);
            return Task.CompletedTask;
        }

        public static Task endTag(StatsTagPostData data)
        {
            var record = new WalletEventRecord();
            record.SetCurrentReader(data.reader);
            record.SetLastEventResult(data.eventResult);
            record.SetTag(data.reader?.EventTag);
            EventTracker.endTag(record);
            return Task.CompletedTask;
        }
    }
}
