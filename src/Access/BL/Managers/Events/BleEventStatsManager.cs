/*
 * Collects timing and outcome statistics for BLE commands sent to sensors and readers.
 * trackReadHardwareEvent wraps one reader operation in a BleEventStats tag event, adds the service
 * detail looked up from configEventMapping, and finishes the event with the operation's result.
 * post logs each finished command event and, while a tag window is open, buffers it in a static
 * list. summaryTag opens that window on an unfinished non-TAG event; on a finished tag it averages
 * the buffered events that share the tag, adds min/max statistics and sends the tag. trackBleEvent
 * and summaryBleEvent forward the start and end of a single command to EventTracker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.Models.Protos;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Utils;
using ProtoBuf;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using EventType = com.cyrodor.Access.Models.Events.EventType;

namespace com.cyrodor.Access.BL.Managers.Events
{
    //FOR CONFIG EVENT
    public class ConfigEvent
    {
        /// <summary>
        /// Event kind reported for a config type.
        /// </summary>
        public EventType eventType { get; set; }
        public WalletEventExtraInformation.ServiceUpdateDetail serviceType { get; set; } = WalletEventExtraInformation.ServiceUpdateDetail.None;
    }

    public class BleEventManager : EventBaseManager<BleEventStats>
    {
        /// <summary>
        /// Optional callback that receives the log type name and total milliseconds of each tag
        /// summary whose result is set.
        /// </summary>
        public static Action<string, long> onTotalTime = null;

        /// <summary>
        /// Shared by all instances. It holds command events buffered by post while a window is
        /// open, and summaryTag clears it both when a window opens and when it closes.
        /// </summary>
        private static IList<BleEventStats> bleEventStats = new List<BleEventStats>();
        /// <summary>
        /// True from a summaryTag call with an unfinished non-TAG event until the next finished
        /// summary. post buffers only while it is set.
        /// </summary>
        private static bool isInProcess = false;

        /// <summary>
        /// Types mapped to WALLET_CONFIG_REQUESTED keep the default service detail (None); only
        /// WALLET_SERVICE_REQUESTED entries override it. Types missing here make getConfigEvent return
        /// null.
        /// </summary>
        private IDictionary<ReaderConfigType, ConfigEvent> configEventMapping = new Dictionary<ReaderConfigType, ConfigEvent>()
        {
            { ReaderConfigType.NewReader, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED} },
            { ReaderConfigType.NewReaderAutoDis, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED} },
            { ReaderConfigType.NewReaderTxPower, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED} },
            { ReaderConfigType.NewReaderTxPowerAutoDis, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.OneCommandIotNewSensor, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.OneCommandNewReader, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.IotSensorUsbNewReader, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.OldReader, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.OldReaderAutoDis, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.OldReaderTxPower, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.OldReaderTxPowerAutoDis ,new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.OneCommandIotOldSensor, new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.OneCommandOldReader ,new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.IotSensorUsbOldReader ,new ConfigEvent() {eventType = EventType.WALLET_CONFIG_REQUESTED}},
            { ReaderConfigType.PowerCycleRModule ,new ConfigEvent() {eventType = EventType.WALLET_SERVICE_REQUESTED, serviceType = WalletEventExtraInformation.ServiceUpdateDetail.PowerCycleRModule}},
            { ReaderConfigType.ResetStock ,new ConfigEvent() {eventType = EventType.WALLET_SERVICE_REQUESTED, serviceType = WalletEventExtraInformation.ServiceUpdateDetail.FactoryReset}},
            { ReaderConfigType.RestartHidReader ,new ConfigEvent() {eventType = EventType.WALLET_SERVICE_REQUESTED, serviceType = WalletEventExtraInformation.ServiceUpdateDetail.RestartHidSensor}},
            { ReaderConfigType.SendCLICommand ,new ConfigEvent() {eventType = EventType.WALLET_SERVICE_REQUESTED, serviceType = WalletEventExtraInformation.ServiceUpdateDetail.CliCommand}},
            { ReaderConfigType.SendCLICommandAndReboot ,new ConfigEvent() {eventType = EventType.WALLET_SERVICE_REQUESTED, serviceType = WalletEventExtraInformation.ServiceUpdateDetail.CliCommand}},
            { ReaderConfigType.SendLocateByCLICommand ,new ConfigEvent() {eventType = EventType.WALLET_SERVICE_REQUESTED, serviceType = WalletEventExtraInformation.ServiceUpdateDetail.Locate}},
            { ReaderConfigType.UpdateLEDInfo ,new ConfigEvent() {eventType = EventType.WALLET_SERVICE_REQUESTED, serviceType = WalletEventExtraInformation.ServiceUpdateDetail.Led}},
            { ReaderConfigType.UpdateOSDP ,new ConfigEvent() {eventType = EventType.WALLET_SERVICE_REQUESTED, serviceType = WalletEventExtraInformation.ServiceUpdateDetail.UpdateOsdp}},
            { ReaderConfigType.CustomOSDP ,new ConfigEvent() {eventType = EventType.WALLET_SERVICE_REQUESTED, serviceType = WalletEventExtraInformation.ServiceUpdateDetail.UpdateOsdp}},
            { ReaderConfigType.Reboot, new ConfigEvent() {eventType = EventType.WALLET_SERVICE_REBOOTED} },
        };

        /// <summary>
        /// Returns the stored entry itself, so changing it would affect every later lookup.
        /// Unmapped types such as CreateReader give null.
        /// </summary>
        public ConfigEvent getConfigEvent(ReaderConfigType sensorConfigType)
        {
            if(configEventMapping.ContainsKey(sensorConfigType))
            {
                return configEventMapping[sensorConfigType];
            }
            return null;
        }

        /// <summary>
        /// Runs action exactly once and returns its outcome unchanged. Tracking happens only when
        /// the config type is not one of the four plain types below and an event observer is set.
        /// For example, NormalReader runs untracked, while Reboot is tracked with service detail
        /// None because its mapping sets only the event type.
        /// </summary>
        public async Task<PelririoTransportContext<Nothing>> trackReadHardwareEvent(EventType eventType,
            Func<Reader, LfRequestContext, System.Threading.CancellationTokenSource, Task<PelririoTransportContext<Nothing>>> action,
            Reader currentReader, LfRequestContext lfContext, System.Threading.CancellationTokenSource cts)
        {
            var sensorConfigType = lfContext.SensorConfigType;
            // These four config types are never tracked, whether or not an observer exists.
            if(sensorConfigType == ReaderConfigType.CreateReader || sensorConfigType == ReaderConfigType.NormalReader || sensorConfigType == ReaderConfigType.UpdateStockDeleteCred || sensorConfigType == ReaderConfigType.PullDataG1Stock)
            {
                return await action(currentReader, lfContext, cts);
            }

            var validEventType = eventType;

            if (trackEventWrap == null)
            {
                return await action(currentReader, lfContext, cts);
            }

            
            // Command index 0 renders the first command of this config type as the event's command
            // text. The tag reads as the event description, " - ", then the destination reader
            // name.
            var sensorCommandStr = lfContext.ToSensorCommand(commandIndex: 0, commandType: sensorConfigType).ToString();
            var tag = validEventType.DescriptionText() + " - " + lfContext.DestinationReaderName;
            // Reader identity, RSSI and sensor type are captured before the action runs.
            var tagEvent = BleEventStats.create(currentReader.Mac, currentReader.ButtonSerial, currentReader.RSSI, currentReader.SensorTypeID, sensorCommandStr, tag);

            // Only an AccessEndpointReader carries a cached access endpoint to attach.
            if(currentReader is AccessEndpointReader fromReader)
            {
                tagEvent.setCacheAccessEndpoint(fromReader.CacheAccessEndpoint);
            }
            
            // Falls back to None when the config type has no mapping, matching the
            // ConfigEvent default.
            var serviceType = WalletEventExtraInformation.ServiceUpdateDetail.None;
            if (getConfigEvent(sensorConfigType) is ConfigEvent configEventWithServiceType)
            {
                serviceType = configEventWithServiceType.serviceType;
            }

            // Other reader kinds pass null here through the as-cast.
            tagEvent.pushExtraInformation(lfContext.DestinationReaderType, currentReader as AccessEndpointReader, serviceType);

            // If action throws, the exception propagates and the tag event is never finished or
            // sent.
            var outcome = await action(currentReader, lfContext, cts);
            // Anything other than a successful outcome counts as failure.
            var eventResult = outcome.isSuccess ? EventResult.SUCCESS : EventResult.FAIL;
            // Records the result and the outcome's exception; cts is handed on to the finishing
            // call.
            await tagEvent.finishProcessingTime(eventResult, outcome.exception, cts);

            return outcome;
        }

        /// <summary>
        /// Starts the BLE event of one command sent to the sensor; a null sensor is only logged by
        /// the tracker.
        /// </summary>
        public void trackBleEvent(Reader sensor, string command)
        {
            var request = new global::AccountClient.BleEventRequest();
            request.SetReader(sensor);
            request.SetCommandHex(command);
            // When GetActiveUser(false) yields null, the request carries user id -1.
            request.SetUserId(GetActiveUser(false)?.ID ?? -1L);
            global::App.Auth.EventTracker.startBle(request);
        }

        /// <summary>
        /// Finishes the sensor's BLE event: SUCCESS when the command's result succeeded, else FAIL
        /// with the exception's message or the reader's error as the error code.
        /// </summary>
        public void summaryBleEvent(PelririoTransportContext<byte[]> result, Reader sensor, Exception exception)
        {
            var response = new global::AccountClient.BleEventResponse();
            response.SetReader(sensor);
            // A null result counts as FAIL.
            response.SetResult(result != null && result.isSuccess ? EventResult.SUCCESS : EventResult.FAIL);
            // The exception's message takes precedence over the result's own Error.
            response.SetErrorCode(exception != null ? exception.Message : result?.Error);
            // Data length falls back to 0 when the result or its data is null.
            response.SetDataLength(result?.data?.Length ?? 0);
            global::App.Auth.EventTracker.endBle(response);
        }

        public void post(object eventData)
        {
            // Expects a BleEventStats, since EventResult is read straight after the cast.
            var bleEvent = eventData as BleEventStats;
            if (bleEvent.EventResult != EventResult.NONE)
            {
                var type = bleEvent.StatsLogType.ToString();
                var totalTime = bleEvent.getTotalTimeMiliseconds();
                Log.Debug(string.IsNullOrEmpty(bleEvent.Tag) ? "BLE Event" : bleEvent.Tag, string.Format("{0}: SensorName: {1} - Command: {2} - Rssi: {3} - Type: {4} - Result: {5} - ErrorCode: {6} - Time (ms): {7}", type, bleEvent.SensorName, bleEvent.getCommandName(), bleEvent.SensorRssi, bleEvent.SensorType, bleEvent.EventResult, bleEvent.ErrorCode, totalTime));

                // Outside an open window the event is only logged, never kept.
                if (isInProcess)
                {
                    bleEventStats.Add(bleEvent);
                }
            }
            
        }

        public void summaryTag(object eventData)
        {
            var tagEvent = eventData as BleEventStats;
            // A set result marks the end of a tag: the summary is logged, reported to onTotalTime
            // and, if a window is open, sent with the buffered statistics.
            if (tagEvent.EventResult != EventResult.NONE)
            {
                var tag = tagEvent.Tag;
                var type = tagEvent.StatsLogType.ToString();
                var totalTime = tagEvent.getTotalTimeMiliseconds();
                Log.Debug(tag, string.Format("{0}: Summary: total time (ms): {1}", type, totalTime));
                onTotalTime?.Invoke(type, totalTime);
                // With no open window the finished tag is logged but never sent.
                if (isInProcess)
                {
                    // The finally block closes the window and empties the buffer even when sending
                    // throws, so later commands are not buffered into a stale window.
                    try
                    {
                        sendEventsToCM(tagEvent, tag, type + ": Summary");
                    }
                    finally
                    {
                        isInProcess = false;
                        bleEventStats.Clear();
                        Log.Debug(tag, type + ": Summary: finished ==============");
                    }
                }
            }
            else
            {
                // A NONE result on a non-TAG event opens a new window and discards anything
                // buffered earlier. A NONE TAG event changes nothing.
                if(tagEvent.StatsLogType != StatsLogType.TAG)
                {
                    isInProcess = true;
                    bleEventStats.Clear();
                }
            }
        }

        private CommandStatistic getCommandStatistic(BleEventStats bleEventStats, Boolean isDataSize = false)
        {
            // Both statistics share the Time field: it holds the total time, or the data length
            // when isDataSize is true.
            return new CommandStatistic(){commandType = bleEventStats.CommandAsProto, Time = isDataSize ? bleEventStats.DataLength : bleEventStats.TotalTime};
        }

        private void addExtraInfomation(BleEventStats tagEvent, IList<BleEventStats> eventItems)
        {
            // Needs a non-empty list. MinTime, MaxTime, MinDataSize and MaxDataSize each return
            // one event, whose command type and value are copied.
            if(tagEvent.ExtraInformation != null && eventItems.Count > 0)
            {
                var minTime = eventItems.MinTime();
                var maxTime = eventItems.MaxTime();

                var minDataSize = eventItems.MinDataSize();
                var maxDataSize = eventItems.MaxDataSize();

                tagEvent.ExtraInformation.minimumCommandTime = getCommandStatistic(minTime);
                tagEvent.ExtraInformation.maximumCommandTime = getCommandStatistic(maxTime);
                tagEvent.ExtraInformation.minimumCommandDataSize = getCommandStatistic(minDataSize, true);
                tagEvent.ExtraInformation.maximumCommandDataSize = getCommandStatistic(maxDataSize, true);
            }
        }

        private void sendEventsToCM(BleEventStats tagEvent, string tag, string title)
        {
            // Only buffered events with exactly the same tag count; string.Equals compares
            // ordinally and treats two nulls as equal.
            var list = bleEventStats.Where(item => string.Equals(item.Tag, tagEvent.Tag)).ToList();
            var size = list.Count;

            if (size > 0)
            {
                // Plain mean over the matching events; for example, three commands of 10, 15 and
                // 20 ms give an average of 15.
                var averageTime = list.Sum(stats => stats.TotalTime) / size;
                var averageDataSize = list.Sum(stats => stats.DataLength) / size;

                addExtraInfomation(tagEvent, list);

                tagEvent.AverageTime = averageTime;
                tagEvent.NumberOfCalls = list.Count;

                if (tagEvent.ExtraInformation != null)
                {
                    // Narrowed with Convert.ToInt32, which throws OverflowException for values
                    // outside the int range.
                    tagEvent.ExtraInformation.averageDataSizePerCommand = Convert.ToInt32(averageDataSize);
                }

                logPostEvent(tagEvent, tag, title, "Total-Average:");
                AddUserInfoAndSendEvent(tagEvent);
            }
            else
            {
                // With no matching commands, the tag goes out without averages or min/max
                // statistics and keeps whatever values it already held.
                logPostEvent(tagEvent, tag, title, "");
                AddUserInfoAndSendEvent(tagEvent);
            }
        }
        

        /// <summary>
        /// Writes two debug lines, identity and timing first and outcome second, plus a third line
        /// with the extra information when present.
        /// </summary>
        private void logPostEvent(BleEventStats stats, string tag, string title, string extraTitle)
        {
            Log.Debug(tag, title + ":"
                + extraTitle + "SENSOR_NAME:" + stats.SensorName
                + " - SENSOR_TYPE_ID:" + stats.SensorTypeAsString + " - "
                + string.Format("RSSI:{0} - ", stats.SensorRssi)
                + "SERIAL_NUMBER:" + stats.SensorSerial
                + " - BLE_COMMAND:" + stats.CommandHexStr
                + " - " + string.Format("TOTAL_TIME:{0} - ", stats.TotalTime)
                + string.Format("NUMBER_OF_CALLS:{0} - ", stats.NumberOfCalls)
                + string.Format("AVERAGE_TIME:{0}", stats.AverageTime));

            Log.Debug(tag, title + ":"
                + extraTitle
                + "RESULT:" + stats.Result
                + " - " + string.Format("EVENT_TIME:{0} - ", stats.EventTime)
                + string.Format("REQUEST_TIME:{0} - ", stats.RequestTime)
                + string.Format("RESPONSE_TIME:{0} - ", stats.UpdatedTime)
                + "ERROR_CODE:" + stats.ErrorCode
                + " - MESSAGE:" + stats.ErrorDescription
                + " - TYPE:" + stats.EventTypeAsString
                );
            if(stats.ExtraInformation != null)
            {
                Log.Debug(tag, title + ":" + extraTitle + "EXTRA: " + showString(stats.ExtraInformation));
            }
        }

        private string showString(WalletEventExtraInformation extraInfo)
        {
            // Serializes with protobuf-net and shows the bytes through toHexString, so the log
            // carries wire bytes rather than readable fields. Null gives an empty string.
            if(extraInfo != null)
            {
                MemoryStream stream = new MemoryStream();
                Serializer.Serialize(stream, extraInfo);

                return stream.ToArray().toHexString();
            }

            return string.Empty;
        }

        /// <summary>
        /// The observer the tracked events go to (EventTracker.EventObserver); without one a reader
        /// operation runs untracked.
        /// </summary>
        private static Func<global::App.Auth.AccessLevel, object, bool> trackEventWrap
        {
            get { return global::App.Auth.EventTracker.EventObserver; }
        }
    }
}
