using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
    /// <summary>
    /// The command byte of an APDU sent to a reader; the reader's answer carries it back as its second byte.
    /// </summary>
    [ProtoContract(Name = @"ApduCmd")]
    public enum ApduCmd : byte
    {
        [ProtoEnum(Name = @"CMD_SMART_CREDENTIAL_REQUEST")]
        CMD_SMART_CREDENTIAL_REQUEST = 0x01,
        [ProtoEnum(Name = @"CheckPelririoComCapacity")]
        CheckPelririoComCapacity = 0x02,
        [ProtoEnum(Name = @"ChipUpdate")]
        ChipUpdate = 0x03,
        [ProtoEnum(Name = @"EspDfu")]
        EspDfu = 0x04,
        [ProtoEnum(Name = @"EspFlashOp")]
        EspFlashOp = 0x05,
        [ProtoEnum(Name = @"EspReaderDfu")]
        EspReaderDfu = 0x06,
        [ProtoEnum(Name = @"EspResetAndSwapApp")]
        EspResetAndSwapApp = 0x07,
        [ProtoEnum(Name = @"EspUpdate")]
        EspUpdate = 0x08,
        [ProtoEnum(Name = @"GET_SET_CMD")]
        GET_SET_CMD = 0x09,
        [ProtoEnum(Name = @"GET_SUPPORT_TAGS")]
        GET_SUPPORT_TAGS = 0x0A,
        [ProtoEnum(Name = @"GetConfigSupport")]
        GetConfigSupport = 0x0B,
        [ProtoEnum(Name = @"GetFactoryConfig")]
        GetFactoryConfig = 0x0C,
        [ProtoEnum(Name = @"GetHidReaderVersion")]
        GetHidReaderVersion = 0x0D,
        [ProtoEnum(Name = @"GetMACAddress")]
        GetMACAddress = 0x0E,
        [ProtoEnum(Name = @"GetOneCmdWifiSensorConfig")]
        GetOneCmdWifiSensorConfig = 0x0F,
        [ProtoEnum(Name = @"GetSamDetail")]
        GetSamDetail = 0x10,
        [ProtoEnum(Name = @"GetSensorTemperature")]
        GetSensorTemperature = 0x11,
        [ProtoEnum(Name = @"GetSensorVersion")]
        GetSensorVersion = 0x12,
        [ProtoEnum(Name = @"InstallerSetWifiAntenna")]
        InstallerSetWifiAntenna = 0x13,
        [ProtoEnum(Name = @"InstallerSetWifiConfigMac")]
        InstallerSetWifiConfigMac = 0x14,
        [ProtoEnum(Name = @"PELRIRIO_BIT_TRANSFORMATION_GET")]
        PELRIRIO_BIT_TRANSFORMATION_GET = 0x15,
        [ProtoEnum(Name = @"PELRIRIO_GET_CONFIGURATION")]
        PELRIRIO_GET_CONFIGURATION = 0x16,
        [ProtoEnum(Name = @"PELRIRIO_GET_CONFIG_CAPABILITIES")]
        PELRIRIO_GET_CONFIG_CAPABILITIES = 0x17,
        [ProtoEnum(Name = @"PELRIRIO_GET_DEVICE_CONFIGURATION")]
        PELRIRIO_GET_DEVICE_CONFIGURATION = 0x18,
        [ProtoEnum(Name = @"PELRIRIO_GET_REPLAY")]
        PELRIRIO_GET_REPLAY = 0x19,
        [ProtoEnum(Name = @"PELRIRIO_SUPPORTS_DEV_CONFIG")]
        PELRIRIO_SUPPORTS_DEV_CONFIG = 0x1A,
        [ProtoEnum(Name = @"PropEnterBootloader")]
        PropEnterBootloader = 0x1B,
        [ProtoEnum(Name = @"PropSingleFileDfu")]
        PropSingleFileDfu = 0x1C,
        [ProtoEnum(Name = @"SAC_STATE_UPLOADING")]
        SAC_STATE_UPLOADING = 0x1D,
        [ProtoEnum(Name = @"SET_CMD")]
        SET_CMD = 0x1E
    }
}
