/*
 * Input to EventTracker's tag tracking. startTag reads all five values and stamps the reader with
 * the tag, a new tag id and the stats log type, while startAppTag reads only the event type. Those
 * reader stamps are how later BLE records and endTag/finalTag connect to this tag event.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using com.cyrodor.Access.Models.Protos;
using EventType = com.cyrodor.Access.Models.Events.EventType;
using System.Runtime.CompilerServices;

namespace AccountClient
{
    public class TagEventRequest
    {
        [SpecialName]
        public Reader GetReader() => reader;

        [SpecialName]
        public void SetReader(Reader value) => reader = value;

        [SpecialName]
        public string GetEventTag() => eventTag;

        [SpecialName]
        public void SetEventTag(string value) => eventTag = value;

        [SpecialName]
        public EventType GetEventType() => eventType;

        [SpecialName]
        public void SetEventType(EventType value) => eventType = value;

        [SpecialName]
        public StatsLogType GetStatsLogType() => statsLogType;

        [SpecialName]
        public void SetStatsLogType(StatsLogType value) => statsLogType = value;

        [SpecialName]
        public WalletEventExtraInformation GetExtraInformation() => extraInformation;

        [SpecialName]
        public void SetExtraInformation(WalletEventExtraInformation value) => extraInformation = value;

        private Reader reader;

        private string eventTag;

        private EventType eventType;

        private StatsLogType statsLogType;

        /// <summary>
        /// Optional; startTag substitutes an empty instance when this is null.
        /// </summary>
        private WalletEventExtraInformation extraInformation;
    }
}
