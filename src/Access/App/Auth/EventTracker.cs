/*
 * Records timed events for app tags, reader tag operations, BLE commands and HTTP calls, plus
 * one-off errors, and hands each to a single observer callback tagged with an access level per
 * kind. Each start method builds a stats record stamped with the current Java tick count, caches
 * it and reports it. The matching end method looks the record up, fills in the result and update
 * time, reports it again and removes it. Tag and BLE records are linked through ids and tag values
 * written onto the Reader, so startTag is expected before startBle, and endTag or finalTag close
 * the tag. Errors from appException are reported once and never cached.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.Models.Protos;
using Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor;
using Caching;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using System;
using System.Collections.Generic;

namespace App.Auth
{
    using com.cyrodor.Access.Models.Events;
    using global::AccountClient;

    public static class EventTracker
    {
        private const string LogTag = "Event";

        /// <summary>
        /// Capacity handed to each of the three BoundedCache instances built in the static
        /// constructor.
        /// </summary>
        public const uint MaxCacheSize = 200u;

        /// <summary>
        /// The only subscriber: assigning replaces any previous one, and null silences reporting
        /// because every call site uses ?.Invoke. The bool it returns is ignored everywhere here.
        /// </summary>
        public static Func<AccessLevel, object, bool> EventObserver;

        /// <summary>
        /// Key of the app tag record that endAppTag will close, or -1 when none is open.
        /// startAppTag overwrites it, so only the most recent app tag can be ended; an earlier one
        /// stays in appEventCache unpublished.
        /// </summary>
        private static long currentAppTagId;

        private static readonly IKeyValueCollection<long, EventStats> appEventCache;

        /// <summary>
        /// Shared by tag records, keyed by Reader.EventTagId, and BLE command records, keyed by
        /// Reader.EventStatsId. Both keys are start ticks, so a tag and a command started in the
        /// same tick land on the same key.
        /// </summary>
        private static readonly IKeyValueCollection<long, BleEventStats> bleEventCache;

        /// <summary>
        /// Keyed by URL plus data, so two calls in flight with identical URL and data share one
        /// entry.
        /// </summary>
        private static readonly IKeyValueCollection<string, ApiEventStats> apiEventCache;

        /// <summary>
        /// Event types whose records endTag updates but leaves open, so that only finalTag
        /// publishes them.
        /// </summary>
        private static IList<EventType> deviceEventTypes;

        private static IDictionary<EventType, EventType> appEventTypes;

        /// <summary>
        /// Plain concatenation with no separator: ("/a", "bc") and ("/ab", "c") both give "/abc".
        /// </summary>
        private static string BuildApiKey(string requestUrl, string data)
        {
            return requestUrl + data;
        }

        /// <summary>
        /// Reports a failure immediately at AccessLevel.Unknown. Nothing is cached, so there is no
        /// matching end call; userId is -1 when the caller omits it.
        /// </summary>
        public static void appException(string errorCode, string errorDesc, long userId = -1L)
        {
            long javaTicks = DateTimes.ToJavaTicks(DateTime.UtcNow);
            var eventStats = new EventStats
            {
                EventType = EventType.EVENT_ERROR,
                EventTime = javaTicks,
                ErrorCode = errorCode,
                ErrorDescription = errorDesc, UserID = userId,
                EventResult = EventResult.FAIL
            };
            EventTracker.EventObserver?.Invoke(AccessLevel.Unknown, eventStats);
        }

        /// <summary>
        /// Opens the app-level tag. The start tick serves as both the cache key and the new
        /// currentAppTagId, and the record is reported at AccessLevel.Guest before any outcome is
        /// known.
        /// </summary>
        public static void startAppTag(TagEventRequest eventTagRequest)
        {
            var eventType = eventTagRequest.GetEventType();
            var javaTicks = DateTimes.ToJavaTicks(DateTime.UtcNow);
            EventTracker.currentAppTagId = javaTicks;
            var evr = new EventStats() {EventTime = javaTicks, RequestTime = javaTicks, EventType = eventType};
            EventTracker.appEventCache.Put(javaTicks, evr);
            EventTracker.EventObserver?.Invoke(AccessLevel.Guest, evr);
        }

        /// <summary>
        /// Returns null when the response has no message, and endAppTag then stores that null as
        /// ExtraInformation, dropping any earlier value. Otherwise it writes the message as
        /// startupReason into the record's existing extra information, creating one if absent, and
        /// returns that same object.
        /// </summary>
        private static WalletEventExtraInformation BuildStartupInformation(EventStats eventStats, WalletEventRecord eventTagResponse)
        {
            if (!string.IsNullOrEmpty(eventTagResponse.GetMessage()))
            {
                var walletEventExtraInformation = eventStats.ExtraInformation ?? new WalletEventExtraInformation();
                walletEventExtraInformation.startupReason = eventTagResponse.GetMessage();
                return walletEventExtraInformation;
            }

            return null;
        }

        public static void endAppTag(WalletEventRecord eventTagResponse)
        {
            // If currentAppTagId is -1 or the record is already gone, the lookup misses and the
            // call does nothing.
            long javaTicks = EventTracker.currentAppTagId;
            var evr = EventTracker.appEventCache.Get(javaTicks);
            if (evr != null)
            {
                evr.UpdatedTime = DateTimes.ToJavaTicks(DateTime.UtcNow);
                evr.EventResult = eventTagResponse.GetLastEventResult();
                // The response's page title and tag are stored as the error code and the error
                // description.
                evr.ErrorCode = eventTagResponse.GetPageTitle();
                evr.ErrorDescription = eventTagResponse.GetTag();
                evr.ExtraInformation = EventTracker.BuildStartupInformation(evr, eventTagResponse);
                EventTracker.EventObserver?.Invoke(AccessLevel.Guest, evr);
                // Removal and the reset to -1 come after notifying, so a second endAppTag without
                // a new startAppTag is a no-op.
                EventTracker.appEventCache.Remove(javaTicks);
                EventTracker.currentAppTagId = -1L;
            }
        }

        /// <summary>
        /// Opens a tag event on a reader. startBle copies the stamped tag and log type into every
        /// BLE record until PublishTagEvent clears them, and endTag/finalTag find the record
        /// through EventTagId. The event is reported at AccessLevel.Restricted.
        /// </summary>
        public static void startTag(TagEventRequest eventTagRequest)
        {
            var reader = eventTagRequest.GetReader();
            var eventTag = eventTagRequest.GetEventTag();
            var statsLogType = eventTagRequest.GetStatsLogType();
            var eventType = eventTagRequest.GetEventType();
            var walletEventExtraInformation = eventTagRequest.GetExtraInformation() ?? new WalletEventExtraInformation();
            // Without a reader, only a debug line is logged; nothing is stamped, cached or
            // reported.
            if (reader == null)
            {
                Log.Debug(Resources.StringTable.FH(), Resources.StringTable.Fh());
                return;
            }

            long javaTicks = DateTimes.ToJavaTicks(DateTime.UtcNow);
            reader.EventTag = eventTag;
            reader.EventTagId = javaTicks;
            reader.StatsLogType = statsLogType;
            var bleEventStats = new BleEventStats
            {
                Tag = eventTag, StatsLogType = statsLogType,
                SensorName = reader.Name,
                SensorType = reader.GetChipType(), SensorRssi = reader.RSSI,
                SensorSerial = reader.Serial,
                EventTime = javaTicks, RequestTime = javaTicks, EventType = eventType,
                ExtraInformation = walletEventExtraInformation
            };
            EventTracker.bleEventCache.Put(javaTicks, bleEventStats);
            EventTracker.EventObserver?.Invoke(AccessLevel.Restricted, bleEventStats);
        }

        /// <summary>
        /// Writes the reader's main BLE and main Wifi firmware versions into the master and wifi
        /// packages of the extra information, creating each missing level first. When the reader is
        /// null or the event type's numeric value is 10, it does nothing and returns the input
        /// unchanged.
        /// </summary>
        private static WalletEventExtraInformation AddFirmwareVersions(Reader reader, EventType eventType,
            WalletEventExtraInformation extraInformation)
        {
            if (reader != null && (int) eventType != 10)
            {
                if (extraInformation == null)
                {
                    extraInformation = new WalletEventExtraInformation();
                }

                if (extraInformation.firmwareFile == null)
                {
                    extraInformation.firmwareFile = new FirmwareFile();
                }

                if (extraInformation.firmwareFile.masterPackage == null)
                {
                    extraInformation.firmwareFile.masterPackage = new FirmwarePackage();
                }

                if (extraInformation.firmwareFile.wifiPackage == null)
                {
                    extraInformation.firmwareFile.wifiPackage = new FirmwarePackage();
                }

                var mainBleVersion = reader.getMainBleVersion();
                var mainWifiVersion = reader.getMainWifiVersion();
                Log.Debug(Resources.StringTable.FH(), Resources.StringTable.FI() + mainBleVersion.getVersionDesciption() +
                                   Resources.StringTable.Fi() + mainWifiVersion.getVersionDesciption());
                extraInformation.firmwareFile.masterPackage.firmwareVersion = mainBleVersion;
                extraInformation.firmwareFile.wifiPackage.firmwareVersion = mainWifiVersion;
            }

            return extraInformation;
        }

        /// <summary>
        /// Updates the tag record named by the reader's EventTagId but neither publishes nor
        /// removes it, and returns null when no such record is cached. The response must carry a
        /// reader, since its EventTagId is read directly.
        /// </summary>
        private static BleEventStats CompleteTagEvent(WalletEventRecord eventTagResponse)
        {
            var reader = eventTagResponse.GetCurrentReader();
            var eventResult = eventTagResponse.GetLastEventResult();
            var walletEventExtraInformation = eventTagResponse.GetExtraInformation();
            var eventTagId = reader.EventTagId;
            var evr = EventTracker.bleEventCache.Get(eventTagId);
            if (evr != null)
            {
                // Extra information comes from the response if present, otherwise from what
                // startTag cached, otherwise a new empty instance.
                walletEventExtraInformation = walletEventExtraInformation ?? evr.ExtraInformation ??
                                              new WalletEventExtraInformation();
                evr.UpdatedTime = DateTimes.ToJavaTicks(DateTime.UtcNow);
                evr.EventResult = eventResult;
                evr.ErrorCode = eventTagResponse.GetPageTitle();
                evr.ErrorDescription = eventTagResponse.GetTag();
                // The failed-attempt count is read from the reader at completion time, not at
                // start.
                evr.NumberOfFailedAttempts = reader.EventNumberOfFailedAttempts;
                evr.ExtraInformation = EventTracker.AddFirmwareVersions(reader, evr.EventType, walletEventExtraInformation);
            }

            return evr;
        }

        /// <summary>
        /// Reports at AccessLevel.Restricted and drops the record. It then clears the reader's tag
        /// stamps, so later BLE commands are no longer attributed to this tag and EventTagId reads
        /// -1.
        /// </summary>
        private static void PublishTagEvent(Reader reader, BleEventStats bleEventStats, long eventTagId)
        {
            EventTracker.EventObserver?.Invoke(AccessLevel.Restricted, bleEventStats);
            EventTracker.bleEventCache.Remove(eventTagId);
            reader.EventTag = string.Empty;
            reader.EventTagId = -1L;
            reader.StatsLogType = StatsLogType.Invalid;
        }

        /// <summary>
        /// Closes a tag event unless its type is in deviceEventTypes; those records are updated
        /// here but stay cached, with the reader still stamped, until finalTag runs. Example: an
        /// EVENT_READ_ONLY tag gets its result recorded here, but finalTag publishes it, and
        /// finalTag's values overwrite these.
        /// </summary>
        public static void endTag(WalletEventRecord eventTagResponse)
        {
            var reader = eventTagResponse.GetCurrentReader();
            // Captured before PublishTagEvent resets the reader's EventTagId to -1; the record is
            // removed under this key.
            var eventTagId = reader.EventTagId;
            var evr = EventTracker.CompleteTagEvent(eventTagResponse);
            if (evr != null && !EventTracker.deviceEventTypes.Contains(evr.EventType))
            {
                EventTracker.PublishTagEvent(reader, evr, eventTagId);
            }
        }

        /// <summary>
        /// Closes a tag event whatever its type, so this is what publishes the device event types
        /// endTag held open. If endTag already published the record, the reader's id is -1 and the
        /// lookup misses.
        /// </summary>
        public static void finalTag(WalletEventRecord eventTagResponse)
        {
            var reader = eventTagResponse.GetCurrentReader();
            var eventTagId = reader.EventTagId;
            var evr = EventTracker.CompleteTagEvent(eventTagResponse);
            if (evr != null)
            {
                EventTracker.PublishTagEvent(reader, evr, eventTagId);
            }
        }

        /// <summary>
        /// Opens a BLE command record. A fresh tick goes into the reader's EventStatsId, which is
        /// separate from EventTagId, so a command and its surrounding tag have different keys. The
        /// record takes whatever tag and log type the reader currently carries, is reported at
        /// AccessLevel.Standard, and gets no EventType.
        /// </summary>
        public static void startBle(BleEventRequest eventBleRequest)
        {
            var reader = eventBleRequest.GetReader();
            var commandHexStr = eventBleRequest.GetCommandHex();
            long userId = eventBleRequest.GetUserId();
            if (reader == null)
            {
                Log.Debug(Resources.StringTable.FH(), Resources.StringTable.FJ() + commandHexStr + Resources.StringTable.Fj());
                return;
            }

            var ticks = DateTimes.ToJavaTicks(DateTime.UtcNow);
            reader.EventStatsId = ticks;
            var bleEventStats = new BleEventStats
            {
                CommandHexStr = commandHexStr, SensorName = reader.Name, SensorType = reader.GetChipType(),
                SensorRssi = reader.RSSI, SensorSerial = reader.Serial, EventTime = ticks, RequestTime = ticks,
                UserID = userId, Tag = reader.EventTag, StatsLogType = reader.StatsLogType
            };
            EventTracker.bleEventCache.Put(ticks, bleEventStats);
            EventTracker.EventObserver?.Invoke(AccessLevel.Standard, bleEventStats);
        }

        /// <summary>
        /// Closes the BLE record found through the reader's EventStatsId. That id is not reset
        /// afterwards, so a repeated endBle misses only because the record was already removed.
        /// </summary>
        public static void endBle(BleEventResponse eventBleResponse)
        {
            // Without a reader the record cannot be located, so the result and error code are only
            // logged.
            if (eventBleResponse.GetReader() == null)
            {
                Log.Debug(Resources.StringTable.FH(), string.Format(Resources.StringTable.FK(),
                    eventBleResponse.GetResult(), eventBleResponse.GetErrorCode()));
                return;
            }

            var eventStatsId = eventBleResponse.GetReader().EventStatsId;
            var evr = EventTracker.bleEventCache.Get(eventStatsId);
            if (evr != null)
            {
                evr.EventResult = eventBleResponse.GetResult();
                evr.ErrorCode = eventBleResponse.GetErrorCode();
                evr.DataLength = eventBleResponse.GetDataLength();
                evr.UpdatedTime = DateTimes.ToJavaTicks(DateTime.UtcNow);
                EventTracker.EventObserver?.Invoke(AccessLevel.Standard, evr);
                EventTracker.bleEventCache.Remove(eventStatsId);
            }
        }

        /// <summary>
        /// Opens an HTTP record, always typed EVENT_HTTP and reported at AccessLevel.Elevated. A
        /// second start with the same URL and data before the first ends is stored under the same
        /// key.
        /// </summary>
        public static void startApi(ApiEventRequest eventApiRequest)
        {
            var requestUrl = eventApiRequest.GetRequestUrl();
            var data = eventApiRequest.GetData();
            long userId = eventApiRequest.GetUserId();
            var ticks = DateTimes.ToJavaTicks(DateTime.UtcNow);
            var evr = new ApiEventStats() { RequestUrl = requestUrl, Data = data, EventTime = ticks, RequestTime = ticks, UserID = userId, EventType = EventType.EVENT_HTTP};
            EventTracker.apiEventCache.Put(EventTracker.BuildApiKey(requestUrl, data), evr);
            EventTracker.EventObserver?.Invoke(AccessLevel.Elevated, evr);
        }

        /// <summary>
        /// Rebuilds the key from the response's URL and data. If either differs in any character
        /// from the request's, or the record was already closed, nothing is reported.
        /// </summary>
        public static void endApi(ApiEventResponse eventApiResponse)
        {
            var requestUrl = eventApiResponse.GetRequestUrl();
            var data = eventApiResponse.GetData();
            var result = eventApiResponse.GetResult();
            var errorCode = eventApiResponse.GetErrorCode();
            var key = EventTracker.BuildApiKey(requestUrl, data);
            var evr = EventTracker.apiEventCache.Get(key);
            if (evr != null)
            {
                evr.EventResult = result;
                evr.ErrorCode = errorCode;
                evr.UpdatedTime = DateTimes.ToJavaTicks(DateTime.UtcNow);
                EventTracker.EventObserver?.Invoke(AccessLevel.Elevated, evr);
                EventTracker.apiEventCache.Remove(key);
            }
        }

        /// <summary>
        /// Sets up shared state before first use: no observer, no open app tag, three caches of
        /// MaxCacheSize entries, and the four device event types that endTag holds open.
        /// </summary>
        static EventTracker()
        {
            EventTracker.EventObserver = null;
            EventTracker.currentAppTagId = -1L;
            EventTracker.appEventCache = new BoundedCache<long, EventStats>(MaxCacheSize);
            EventTracker.bleEventCache = new BoundedCache<long, BleEventStats>(MaxCacheSize);
            EventTracker.apiEventCache = new BoundedCache<string, ApiEventStats>(MaxCacheSize);
            var eventTypes = new List<EventType>();
            eventTypes.Add(EventType.EVENT_READ_ONLY);
            eventTypes.Add(EventType.EVENT_WRITE_ONLY);
            eventTypes.Add(EventType.EVENT_READ_WRITE);
            eventTypes.Add(EventType.EVENT_CONFIGURE_DEVICE);
            EventTracker.deviceEventTypes = eventTypes;
            var eventTypeMap = new Dictionary<EventType, EventType>();
            eventTypeMap.Add(EventType.EVENT_READ_ONLY, EventType.EVENT_READ_ONLY_TO_APP);
            eventTypeMap.Add(EventType.EVENT_WRITE_ONLY, EventType.EVENT_WRITE_ONLY_TO_APP);
            eventTypeMap.Add(EventType.EVENT_READ_WRITE, EventType.EVENT_READ_WRITE_TO_APP);
            eventTypeMap.Add(EventType.EVENT_CONFIGURE_DEVICE, EventType.EVENT_CONFIGURE_DEVICE_TO_APP);
            EventTracker.appEventTypes = eventTypeMap;
        }
    }
}
