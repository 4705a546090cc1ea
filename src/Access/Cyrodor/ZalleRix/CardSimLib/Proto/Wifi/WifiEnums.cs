namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
    /// <summary>
    /// The Wi-Fi band of a network or the band the reader prefers; Off turns the preference off.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum WifiBand
    {
        [global::ProtoBuf.ProtoEnum(Name=@"WIFI_BAND_UNKNOWN")]
        WifiBandUnknown = 65535,
        [global::ProtoBuf.ProtoEnum(Name=@"WIFI_BAND_OFF")]
        WifiBandOff = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"S24GBAND")]
        S24Gband = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"S5GBAND")]
        S5Gband = 2,
    }

    /// <summary>
    /// The authentication mode of a network. The device numbers them from 0 (open), one below
    /// these values; WifiAuthMax stands for a mode that was not reported.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum WifiAuthenMode
    {
        [global::ProtoBuf.ProtoEnum(Name=@"WIFI_AUTH_MODE_OPEN")]
        WifiAuthModeOpen = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"WIFI_AUTH_MAX")]
        WifiAuthMax = 65535,
    }

    /// <summary>
    /// The BSS type of a scanned network.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum WifiBssType
    {
        [global::ProtoBuf.ProtoEnum(Name=@"BSS_TYPE_UNKNOWN")]
        BssTypeUnknown = 65535,
    }
}
