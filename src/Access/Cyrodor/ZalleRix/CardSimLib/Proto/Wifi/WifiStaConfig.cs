/*
 * Defines protobuf messages for Wi-Fi station settings, API polling settings, Wi-Fi profile state,
 * host media output settings and power settings, each read and written by protobuf-net. Every
 * scalar and byte-array field keeps a nullable backing field, so presence is tracked apart from
 * value. Getters fall back to a default, ShouldSerialize writes only assigned values, and Reset
 * returns a field to absent. None of the five classes here refers to another; WifiProfileConfig
 * nests a WifiProfile message.
 */
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
  [ProtoContract()]
  public class WifiStaConfig : IExtensible
  {
    private byte[] __pbn__Ssid;
    private byte[] __pbn__Password;
    /// <summary>
    /// Secmode is an unsigned varint with no named values. Unset and 0 both read as 0, but only an
    /// assigned value is written.
    /// </summary>
    private uint? __pbn__Secmode;
    private byte[] __pbn__caKeyPem;
    private byte[] __pbn__clientKeyPem;
    private byte[] __pbn__clientCert;
    private uint? __pbn__Antenna;
    private global::Cyrodor.ZalleRix.CardSimLib.Proto.Wifi.WifiSetting.Wpa2EnterpriseMode? __pbn__wpa2EnterpriseMode;
    private byte[] __pbn__Username;
    private global::Cyrodor.ZalleRix.CardSimLib.Proto.Wifi.WifiBand? __pbn__preferWifiBand;

    /// <summary>
    /// Keeps fields from tags this class does not declare. The object is created on first request,
    /// and its fields are written back out after a read.
    /// </summary>
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Ssid is raw bytes rather than a string, so no text encoding is applied on read or write. The
    /// Name sets only the schema field name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"ssid")]
    public byte[] Ssid
    {
      get => __pbn__Ssid;
      set => __pbn__Ssid = value;
    }
    public bool ShouldSerializeSsid() => __pbn__Ssid != null;
    public void ResetSsid() => __pbn__Ssid = null;

    /// <summary>
    /// Password bytes are held by reference, like every byte-array setter here, so the caller's
    /// array is what gets serialized.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"password")]
    public byte[] Password
    {
      get => __pbn__Password;
      set => __pbn__Password = value;
    }
    public bool ShouldSerializePassword() => __pbn__Password != null;
    public void ResetPassword() => __pbn__Password = null;

    [global::ProtoBuf.ProtoMember(3, Name = @"secmode")]
    public uint Secmode
    {
      get => __pbn__Secmode ?? default(uint);
      set => __pbn__Secmode = value;
    }
    public bool ShouldSerializeSecmode() => __pbn__Secmode != null;
    public void ResetSecmode() => __pbn__Secmode = null;

    /// <summary>
    /// Tags 4 to 6 carry PEM and certificate data as opaque bytes; nothing here parses or checks
    /// them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4)]
    public byte[] caKeyPem
    {
      get => __pbn__caKeyPem;
      set => __pbn__caKeyPem = value;
    }
    public bool ShouldSerializecaKeyPem() => __pbn__caKeyPem != null;
    public void ResetcaKeyPem() => __pbn__caKeyPem = null;

    [global::ProtoBuf.ProtoMember(5)]
    public byte[] clientKeyPem
    {
      get => __pbn__clientKeyPem;
      set => __pbn__clientKeyPem = value;
    }
    public bool ShouldSerializeclientKeyPem() => __pbn__clientKeyPem != null;
    public void ResetclientKeyPem() => __pbn__clientKeyPem = null;

    [global::ProtoBuf.ProtoMember(6)]
    public byte[] clientCert
    {
      get => __pbn__clientCert;
      set => __pbn__clientCert = value;
    }
    public bool ShouldSerializeclientCert() => __pbn__clientCert != null;
    public void ResetclientCert() => __pbn__clientCert = null;

    [global::ProtoBuf.ProtoMember(7, Name = @"antenna")]
    public uint Antenna
    {
      get => __pbn__Antenna ?? default(uint);
      set => __pbn__Antenna = value;
    }
    public bool ShouldSerializeAntenna() => __pbn__Antenna != null;
    public void ResetAntenna() => __pbn__Antenna = null;

    /// <summary>
    /// When unset, the getter reports EapTls, the same value the DefaultValue attribute names. An
    /// explicitly assigned EapTls still counts as present, because
    /// ShouldSerializewpa2EnterpriseMode looks only at the backing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8)]
    [global::System.ComponentModel.DefaultValue(WifiSetting.Wpa2EnterpriseMode.EapTls)]
    public global::Cyrodor.ZalleRix.CardSimLib.Proto.Wifi.WifiSetting.Wpa2EnterpriseMode wpa2EnterpriseMode
    {
      get => __pbn__wpa2EnterpriseMode ?? WifiSetting.Wpa2EnterpriseMode.EapTls;
      set => __pbn__wpa2EnterpriseMode = value;
    }
    public bool ShouldSerializewpa2EnterpriseMode() => __pbn__wpa2EnterpriseMode != null;
    public void Resetwpa2EnterpriseMode() => __pbn__wpa2EnterpriseMode = null;

    [global::ProtoBuf.ProtoMember(9, Name = @"username")]
    public byte[] Username
    {
      get => __pbn__Username;
      set => __pbn__Username = value;
    }
    public bool ShouldSerializeUsername() => __pbn__Username != null;
    public void ResetUsername() => __pbn__Username = null;

    /// <summary>
    /// An unset field reads as WifiBandUnknown; assign a value to have tag 10 written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10)]
    [global::System.ComponentModel.DefaultValue(WifiBand.WifiBandUnknown)]
    public global::Cyrodor.ZalleRix.CardSimLib.Proto.Wifi.WifiBand preferWifiBand
    {
      get => __pbn__preferWifiBand ?? WifiBand.WifiBandUnknown;
      set => __pbn__preferWifiBand = value;
    }
    public bool ShouldSerializepreferWifiBand() => __pbn__preferWifiBand != null;
    public void ResetpreferWifiBand() => __pbn__preferWifiBand = null;

  }

  /// <summary>
  /// API connection settings sit on tags 4 to 8. Tag numbers, not declaration order, identify the
  /// fields, so they must stay fixed for existing data to read correctly.
  /// </summary>
  [ProtoContract()]
  public class ApiConfig : IExtensible
  {
    private uint? __pbn__pollingInterval;
    private byte[] __pbn__serverHost;
    private byte[] __pbn__apiToken;
    private string __pbn__serverCert;
    /// <summary>
    /// pollingApi and serverHost are bytes, so the caller decodes any text they hold.
    /// </summary>
    private byte[] __pbn__pollingApi;

    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// This is an unsigned varint. 0 is the fallback when unset, and it is also written when
    /// assigned explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4)]
    public uint pollingInterval
    {
      get => __pbn__pollingInterval ?? default(uint);
      set => __pbn__pollingInterval = value;
    }
    public bool ShouldSerializepollingInterval() => __pbn__pollingInterval != null;
    public void ResetpollingInterval() => __pbn__pollingInterval = null;

    [global::ProtoBuf.ProtoMember(5)]
    public byte[] serverHost
    {
      get => __pbn__serverHost;
      set => __pbn__serverHost = value;
    }
    public bool ShouldSerializeserverHost() => __pbn__serverHost != null;
    public void ResetserverHost() => __pbn__serverHost = null;

    [global::ProtoBuf.ProtoMember(6)]
    public byte[] apiToken
    {
      get => __pbn__apiToken;
      set => __pbn__apiToken = value;
    }
    public bool ShouldSerializeapiToken() => __pbn__apiToken != null;
    public void ResetapiToken() => __pbn__apiToken = null;

    /// <summary>
    /// serverCert is a string, unlike the byte-array host and token. Unset reads as the empty
    /// string, but an assigned empty string is still written, since presence depends only on null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7)]
    [global::System.ComponentModel.DefaultValue("")]
    public string serverCert
    {
      get => __pbn__serverCert ?? "";
      set => __pbn__serverCert = value;
    }
    public bool ShouldSerializeserverCert() => __pbn__serverCert != null;
    public void ResetserverCert() => __pbn__serverCert = null;

    [global::ProtoBuf.ProtoMember(8)]
    public byte[] pollingApi
    {
      get => __pbn__pollingApi;
      set => __pbn__pollingApi = value;
    }
    public bool ShouldSerializepollingApi() => __pbn__pollingApi != null;
    public void ResetpollingApi() => __pbn__pollingApi = null;

  }

  /// <summary>
  /// Nests one WifiProfile message at tag 1 and tracks an id at tag 2.
  /// </summary>
  [ProtoContract()]
  public class WifiProfileConfig : IExtensible
  {
    private long? __pbn__latestConnectedWifiSettingId;

    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    /// <summary>
    /// This is a single nested message with no ShouldSerialize method. A null value is left out,
    /// and it stays null after reading data that lacks tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1)]
    public global::Cyrodor.ZalleRix.CardSimLib.Proto.Wifi.WifiProfile wifiProfiles { get; set; }

    /// <summary>
    /// This is a signed 64-bit varint without zigzag, so a negative id takes ten bytes; unset reads
    /// as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2)]
    public long latestConnectedWifiSettingId
    {
      get => __pbn__latestConnectedWifiSettingId ?? default(long);
      set => __pbn__latestConnectedWifiSettingId = value;
    }
    public bool ShouldSerializelatestConnectedWifiSettingId() => __pbn__latestConnectedWifiSettingId != null;
    public void ResetlatestConnectedWifiSettingId() => __pbn__latestConnectedWifiSettingId = null;

  }

  /// <summary>
  /// Stores endpoint settings as strings. Each getter turns an unset field into the empty string,
  /// so callers can tell unset from empty only through ShouldSerialize.
  /// </summary>
  [ProtoContract()]
  public class HostMediaOutputConfig : IExtensible
  {
    private string __pbn__hostUrl;
    private string __pbn__hostRootCert;
    private string __pbn__authenToken;
    private bool? __pbn__enableMutualAuthen;

    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1)]
    [global::System.ComponentModel.DefaultValue("")]
    public string hostUrl
    {
      get => __pbn__hostUrl ?? "";
      set => __pbn__hostUrl = value;
    }
    public bool ShouldSerializehostUrl() => __pbn__hostUrl != null;
    public void ResethostUrl() => __pbn__hostUrl = null;

    [global::ProtoBuf.ProtoMember(2)]
    [global::System.ComponentModel.DefaultValue("")]
    public string hostRootCert
    {
      get => __pbn__hostRootCert ?? "";
      set => __pbn__hostRootCert = value;
    }
    public bool ShouldSerializehostRootCert() => __pbn__hostRootCert != null;
    public void ResethostRootCert() => __pbn__hostRootCert = null;

    [global::ProtoBuf.ProtoMember(3)]
    [global::System.ComponentModel.DefaultValue("")]
    public string authenToken
    {
      get => __pbn__authenToken ?? "";
      set => __pbn__authenToken = value;
    }
    public bool ShouldSerializeauthenToken() => __pbn__authenToken != null;
    public void ResetauthenToken() => __pbn__authenToken = null;

    /// <summary>
    /// Unset reads as false, but only an explicitly assigned value, including false, is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4)]
    public bool enableMutualAuthen
    {
      get => __pbn__enableMutualAuthen ?? default(bool);
      set => __pbn__enableMutualAuthen = value;
    }
    public bool ShouldSerializeenableMutualAuthen() => __pbn__enableMutualAuthen != null;
    public void ResetenableMutualAuthen() => __pbn__enableMutualAuthen = null;

  }

  /// <summary>
  /// Holds two optional power settings, which fall back to 0 or false when unset.
  /// </summary>
  [ProtoContract()]
  public class PowerConsumptionConfig : IExtensible
  {
    private uint? __pbn__txPower;
    private bool? __pbn__enableMinimumPowerConsumption;

    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Only an assigned txPower is written, so a receiver can tell 0 from absent only through
    /// presence.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1)]
    public uint txPower
    {
      get => __pbn__txPower ?? default(uint);
      set => __pbn__txPower = value;
    }
    public bool ShouldSerializetxPower() => __pbn__txPower != null;
    public void ResettxPower() => __pbn__txPower = null;

    [global::ProtoBuf.ProtoMember(2)]
    public bool enableMinimumPowerConsumption
    {
      get => __pbn__enableMinimumPowerConsumption ?? default(bool);
      set => __pbn__enableMinimumPowerConsumption = value;
    }
    public bool ShouldSerializeenableMinimumPowerConsumption() => __pbn__enableMinimumPowerConsumption != null;
    public void ResetenableMinimumPowerConsumption() => __pbn__enableMinimumPowerConsumption = null;

  }
}
