/*
 * Protobuf-net contracts for the extra information attached to event stats.
 * WalletEventExtraInformation holds the service detail, firmware, firmware file, command time and
 * data-size statistics and a startup reason, with Firmware and CommandStatistic as nested
 * messages. Scalar and string fields follow one pattern: a nullable backing field, a getter that
 * returns a default when unset, a ShouldSerialize method that protobuf-net consults so only fields
 * that were set are written, and a Reset method that returns the field to unset. EventStats writes
 * a WalletEventExtraInformation as the hex of its serialized bytes.
 */
namespace com.cyrodor.Access.Models.Protos
{
    using global::System;
    using pb = global::ProtoBuf;
    using scg = global::System.Collections.Generic;
    using System.ComponentModel;


    [global::ProtoBuf.ProtoContractAttribute()]
    public class WalletEventExtraInformation : pb::IExtensible
    {
        /// <summary>
        /// Holds fields that are not in this contract when a message is read, so protobuf-net can
        /// keep them with the object.
        /// </summary>
        private pb::IExtension __pbn__extensionData;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return pb::Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Numbering starts at 1, so None is 1 and no member has the enum default 0; the ProtoEnum
        /// names are the names used in the proto schema.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public enum ServiceUpdateDetail {
            [global::ProtoBuf.ProtoEnum(Name=@"NONE")]
            None = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"READ_HARDWARE_INFO")]
            ReadHardwareInfo = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"LOCATE")]
            Locate = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"CLI_COMMAND")]
            CliCommand = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_OSDP")]
            UpdateOsdp = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"LOCAL_CONSOLE")]
            LocalConsole = 6,
            [global::ProtoBuf.ProtoEnum(Name=@"LED")]
            Led = 7,
            [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_RESET")]
            FactoryReset = 8,
            [global::ProtoBuf.ProtoEnum(Name=@"POWER_CYCLE_R_MODULE")]
            PowerCycleRModule = 9,
            [global::ProtoBuf.ProtoEnum(Name=@"RESTART_HID_SENSOR")]
            RestartHidSensor = 10
        }


        /// <summary>
        /// Null while unset; the getter then reports None, but nothing is written for the field.
        /// </summary>
        private ServiceUpdateDetail? __pbn__serviceUpdateDetail;
        [global::ProtoBuf.ProtoMember(1)]
        [global::System.ComponentModel.DefaultValue(WalletEventExtraInformation.ServiceUpdateDetail.None)]
        public ServiceUpdateDetail serviceUpdateDetail
        {
            get { return __pbn__serviceUpdateDetail ?? WalletEventExtraInformation.ServiceUpdateDetail.None; }
            set { __pbn__serviceUpdateDetail = value; }
        }
        /// <summary>
        /// Any assigned value counts as set, so an explicitly assigned None is still written,
        /// unlike an unset field.
        /// </summary>
        public bool ShouldSerializeserviceUpdateDetail()
        {
            return __pbn__serviceUpdateDetail != null;
        }
        public void ResetserviceUpdateDetail()
        {
            __pbn__serviceUpdateDetail = null;
        }

        /// <summary>
        /// Tag 2, named "firmware" in the schema while the C# property is Firmware.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"firmware")]
        public Firmware Firmware { get; set; }

        /// <summary>
        /// BleEventStats.pushExtraInformation fills this with the reader's BLE and Wi-Fi firmware
        /// versions.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
        public Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor.FirmwareFile firmwareFile { get; set; }

        /// <summary>
        /// Minimum and maximum command time use tags 4 and 5; the data-size pair below uses 7 and
        /// 8, around the average at 6.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
        public CommandStatistic minimumCommandTime { get; set; }

        [global::ProtoBuf.ProtoMember(5)]
        public CommandStatistic maximumCommandTime { get; set; }

        private int? __pbn__averageDataSizePerCommand;
        /// <summary>
        /// Reads 0 when unset, the same as a real average of 0;
        /// ShouldSerializeaverageDataSizePerCommand tells the two apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6)]
        public int averageDataSizePerCommand
        {
            get { return __pbn__averageDataSizePerCommand ?? default(int); }
            set { __pbn__averageDataSizePerCommand = value; }
        }
        public bool ShouldSerializeaverageDataSizePerCommand()
        {
            return __pbn__averageDataSizePerCommand != null;
        }
        public void ResetaverageDataSizePerCommand()
        {
            __pbn__averageDataSizePerCommand = null;
        }

        [global::ProtoBuf.ProtoMember(7)]
        public CommandStatistic minimumCommandDataSize { get; set; }

        [global::ProtoBuf.ProtoMember(8)]
        public CommandStatistic maximumCommandDataSize { get; set; }

        /// <summary>
        /// Reads as an empty string when unset but is only written once assigned, even if the
        /// assigned value is an empty string.
        /// </summary>
        private string __pbn__startupReason;
        [global::ProtoBuf.ProtoMember(9)]
        [global::System.ComponentModel.DefaultValue("")]
        public string startupReason
        {
            get { return __pbn__startupReason ?? ""; }
            set { __pbn__startupReason = value; }
        }
        public bool ShouldSerializestartupReason()
        {
            return __pbn__startupReason != null;
        }
        public void ResetstartupReason()
        {
            __pbn__startupReason = null;
        }
    }

    /// <summary>
    /// A firmware reference with a numeric key at tag 1 and a name at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute()]
    public class Firmware : pb::IExtensible
    {
        private pb::IExtension __pbn__extensionData;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return pb::Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private long? __pbn__firmwareKey;
        [global::ProtoBuf.ProtoMemberAttribute(1)]
        public long firmwareKey
        {
            get { return __pbn__firmwareKey ?? default(long); }
            set { __pbn__firmwareKey = value; }
        }
        public bool ShouldSerializefirmwareKey()
        {
            return __pbn__firmwareKey != null;
        }
        public void ResetfirmwareKey()
        {
            __pbn__firmwareKey = null;
        }

        private string __pbn__firmwareName;
        [global::ProtoBuf.ProtoMemberAttribute(2)]
        [global::System.ComponentModel.DefaultValue("")]
        public string firmwareName
        {
            get { return __pbn__firmwareName ?? ""; }
            set { __pbn__firmwareName = value; }
        }
        public bool ShouldSerializefirmwareName()
        {
            return __pbn__firmwareName != null;
        }
        public void ResetfirmwareName()
        {
            __pbn__firmwareName = null;
        }
    }

    /// <summary>
    /// One command's statistic: the command type text at tag 1 and a long value at tag 2 named
    /// "time"; the same message type serves both the time and the data-size statistics.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute()]
    public class CommandStatistic : pb::IExtensible
    {
        private pb::IExtension __pbn__extensionData;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return pb::Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private string __pbn__commandType;
        [global::ProtoBuf.ProtoMemberAttribute(1)]
        [global::System.ComponentModel.DefaultValue("")]
        public string commandType
        {
            get { return __pbn__commandType ?? ""; }
            set { __pbn__commandType = value; }
        }
        public bool ShouldSerializecommandType()
        {
            return __pbn__commandType != null;
        }
        public void ResetcommandType()
        {
            __pbn__commandType = null;
        }

        private long? __pbn__Time;
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"time")]
        public long Time
        {
            get { return __pbn__Time ?? default(long); }
            set { __pbn__Time = value; }
        }
        public bool ShouldSerializeTime()
        {
            return __pbn__Time != null;
        }
        public void ResetTime()
        {
            __pbn__Time = null;
        }
    }
}
