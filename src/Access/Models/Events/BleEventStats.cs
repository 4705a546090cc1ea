/*
 * Records one BLE reader operation as an EventStats, adding the sensor's name, serial, RSSI, chip
 * type, command and average time. create stamps the start time and passes the record to
 * BleEvents.summaryTag, and pushExtraInformation may then fill ExtraInformation.
 * finishProcessingTime stamps the end, result and error and passes the same record to summaryTag
 * again, so TotalTime spans the two calls. When written out, the command is shown by name through
 * getCommandName, and an AverageTime below 1 is left out.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models.ModelsExtension;
using Newtonsoft.Json;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Models.Events
{
    public class BleEventStats : EventStats, IComparable<BleEventStats>
    {
        public BleEventStats() { }

        public const string BLE_COMMAND_API = "BLE_COMMAND";

        public const string SENSOR_NAME_API = "SENSOR_NAME";

        public const string RSSI_API = "RSSI";

        public const string SERIAL_NUMBER_API = "SERIAL_NUMBER";

        public const string SENSOR_TYPE_ID_API = "SENSOR_TYPE_ID";

        public const string AVERAGE_TIME_API = "AVERAGE_TIME";

        /// <summary>
        /// Empty by default, so getCommandName returns an empty string when no command was set.
        /// </summary>
        public string CommandHexStr { get; set; } = string.Empty;

        /// <summary>
        /// -1 marks no measured average; any value below 1 is left out of the output by
        /// toJsonCustom.
        /// </summary>
        public long AverageTime { get; set; } = -1;

        public string SensorName { get; set; }

        public string SensorSerial { get; set; }

        public int DataLength { get; set; }

        public Cyrodor.ZalleRix.CardSimLib.ChipType SensorType { get; set; }


        /// <summary>
        /// The chip type as its number in text, e.g. a SensorType of value 5 gives "5"; the setter
        /// discards input, so reading this key back does not change SensorType.
        /// </summary>
        [JsonIgnore]
        public string SensorTypeAsString
        {
            get { return string.Format("{0}", (int)SensorType); }
            set { }
        }

        /// <summary>
        /// Read through the BLE_COMMAND key, so the output carries the command's name rather than
        /// its hex; the setter discards input.
        /// </summary>
        [JsonIgnore]
        public string CommandAsProto
        {
            get
            {
                return getCommandName();
            }
            set { }
        }

        public int SensorRssi { get; set; }

        [JsonIgnore]
        public StatsLogType StatsLogType { get; set; }

        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();

            map[BLE_COMMAND_API] = nameof(CommandAsProto);

            map[SENSOR_NAME_API] = nameof(SensorName);

            map[RSSI_API] = nameof(SensorRssi);

            map[SERIAL_NUMBER_API] = nameof(SensorSerial);

            map[SENSOR_TYPE_ID_API] = nameof(SensorTypeAsString);

            map[AVERAGE_TIME_API] = nameof(AverageTime);

            return map;
        }

        bool isAverageTimeInvalid(string key)
        {
            return string.Equals(key, AVERAGE_TIME_API) && this.AverageTime < 1;
        }

        /// <summary>
        /// Returning true reports the key as handled without writing it, which drops AVERAGE_TIME
        /// when it is below 1; every other key goes on to EventStats.
        /// </summary>
        protected override bool toJsonCustom(string key, JSONObject json)
        {
            if (isAverageTimeInvalid(key))
            {
                return true;
            }

            return base.toJsonCustom(key, json);
        }

        /// <summary>
        /// Decodes the hex and names the command by its second byte cast to ApduCmd. For example,
        /// decoded bytes 0x80 0x12 name the ApduCmd with value 0x12, and a byte with no member
        /// prints as its number. A command of one byte or less is returned as given, and so is text
        /// that fails to decode, the latter after a privacy log entry.
        /// </summary>
        public string getCommandName()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.CommandHexStr))
                {
                    var cmd = this.CommandHexStr.HexDecode();

                    if (cmd.Length <= 1)
                    {
                        return this.CommandHexStr;
                    }

                    ApduCmd apduCmd = (ApduCmd)cmd[1];

                    return apduCmd.ToString();
                }
            }
            catch (Exception)
            {
                Log.Privacy("BleEventStats", $"Command: {CommandHexStr} is not hex command");
            }

            return this.CommandHexStr;
        }

        /// <summary>
        /// Orders by TotalTime ascending; equal totals compare as 0.
        /// </summary>
        public int CompareTo(BleEventStats other)
        {
            if (other.TotalTime > this.TotalTime)
            {
                return -1;
            }
            else if (other.TotalTime == this.TotalTime)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// The access endpoint the reader was reached under, when it is an AccessEndpointReader.
        /// </summary>
        [JsonIgnore]
        public string CacheAccessEndpoint { get; set; }

        /// <summary>
        /// A summary event of one reader operation, started now and labelled with its tag; it opens
        /// the BLE event window of BleEventManager, so the commands sent until it is finished are
        /// summed up under it.
        /// </summary>
        public static BleEventStats create(string mac, string serial, int rssi, int sensorTypeId, string command, string tag)
        {
            // EventTime and RequestTime share this stamp, so TotalTime runs from here to the
            // UpdatedTime set by finishProcessingTime and is -1 until then.
            long javaTicks = DateTimes.ToJavaTicks(DateTime.UtcNow);
            // A null command is stored as empty, and the result stays NONE until
            // finishProcessingTime sets it.
            var stats = new BleEventStats
            {
                SensorName = mac, SensorSerial = serial, SensorRssi = rssi,
                SensorType = (Cyrodor.ZalleRix.CardSimLib.ChipType)sensorTypeId,
                CommandHexStr = command ?? string.Empty, Tag = tag, StatsLogType = StatsLogType.Stats,
                EventTime = javaTicks, RequestTime = javaTicks, EventResult = EventResult.NONE
            };
            global::Platform.ManagerRegistry.BleEvents.summaryTag(stats);
            return stats;
        }

        public void setCacheAccessEndpoint(string cacheAccessEndpoint)
        {
            this.CacheAccessEndpoint = cacheAccessEndpoint;
        }

        /// <summary>
        /// Fills the extra information: the service the operation is for and, when the reader is
        /// reached as an access endpoint, its firmware versions. The chip type of the destination
        /// reader is the sensor type the event reports.
        /// </summary>
        public void pushExtraInformation(Cyrodor.ZalleRix.CardSimLib.ChipType destinationReaderType, AccessEndpointReader fromReader, com.cyrodor.Access.Models.Protos.WalletEventExtraInformation.ServiceUpdateDetail serviceType)
        {
            // ExtraInformation is a public field that can have been set to null, so it is
            // recreated here before use.
            if (this.ExtraInformation == null)
            {
                this.ExtraInformation = new com.cyrodor.Access.Models.Protos.WalletEventExtraInformation();
            }
            this.ExtraInformation.serviceUpdateDetail = serviceType;
            this.SensorType = destinationReaderType;
            if (fromReader != null)
            {
                // An existing firmware file and its packages are kept and only their versions are
                // overwritten; when fromReader is null the firmware file is not touched at all.
                var firmwareFile = this.ExtraInformation.firmwareFile ?? new Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor.FirmwareFile();
                firmwareFile.masterPackage = firmwareFile.masterPackage ?? new Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor.FirmwarePackage();
                firmwareFile.wifiPackage = firmwareFile.wifiPackage ?? new Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor.FirmwarePackage();
                firmwareFile.masterPackage.firmwareVersion = fromReader.getMainBleVersion();
                firmwareFile.wifiPackage.firmwareVersion = fromReader.getMainWifiVersion();
                this.ExtraInformation.firmwareFile = firmwareFile;
            }
        }

        /// <summary>
        /// Ends the event now with the result, and the exception's message as its error when the
        /// operation failed by one; a cancelled operation ends as FAIL. The finished event closes
        /// the BLE event window, which sends the summary.
        /// </summary>
        public Task finishProcessingTime(EventResult eventResult, Exception exception, System.Threading.CancellationTokenSource cts)
        {
            this.UpdatedTime = DateTimes.ToJavaTicks(DateTime.UtcNow);
            // A requested cancellation overrides the given result, even a success.
            this.EventResult = cts != null && cts.IsCancellationRequested ? EventResult.FAIL : eventResult;
            if (exception != null)
            {
                // ErrorCode takes the exception's type name, e.g. "TimeoutException", and
                // ErrorDescription takes its message; without an exception both keep their current
                // values.
                this.ErrorCode = exception.GetType().Name;
                this.ErrorDescription = exception.Message;
            }
            global::Platform.ManagerRegistry.BleEvents.summaryTag(this);
            // All work is synchronous, so the returned task is already complete.
            return Task.CompletedTask;
        }
    }
}
