/*
 * Defines the protobuf-net message classes for Wi-Fi settings, scan results, device status and
 * chunked configuration writes; the classes hold data and do no I/O. Scalar and string fields keep
 * a nullable private backing field, so "never set" can be told apart from "set to the default".
 * protobuf-net calls each ShouldSerializeX method to decide whether to write field X, and ResetX
 * puts the field back to unset. Every class implements IExtensible, so field numbers it does not
 * declare are kept in extension storage when a message is read and are written again on output.
 * Sub-messages are plain references, and null means absent.
 */
namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
    #region Messages
    /// <summary>
    /// Carries the MQTT broker address, client identifier and response topic as three optional
    /// strings with field numbers 1 to 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MqttConfig : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Created lazily by protobuf-net through GetExtensionObject to hold unknown fields, and
      /// stays null while a message has none.
      /// </summary>
      private global::ProtoBuf.IExtension __pbn__extensionData;
      [global::ProtoBuf.ProtoMember(1)]
      [global::System.ComponentModel.DefaultValue("")]
      public string brokerUri
      {
        // An unset field reads as "", so callers cannot tell unset from empty by reading the
        // property; ShouldSerializebrokerUri tells them apart.
        get { return __pbn__brokerUri ?? ""; }
        set { __pbn__brokerUri = value; }
      }
      /// <summary>
      /// Presence is based on null, not on emptiness: brokerUri = "" makes this true and writes a
      /// zero-length field 1, while ResetbrokerUri() or brokerUri = null omits field 1 even though
      /// both read back as "".
      /// </summary>
      public bool ShouldSerializebrokerUri() => __pbn__brokerUri != null;
      /// <summary>
      /// Returns the field to the state of a freshly built message, so field 1 is left out on the
      /// next serialization.
      /// </summary>
      public void ResetbrokerUri() => __pbn__brokerUri = null;
      private string __pbn__brokerUri;

      [global::ProtoBuf.ProtoMember(2)]
      [global::System.ComponentModel.DefaultValue("")]
      public string clientId
      {
        get { return __pbn__clientId ?? ""; }
        set { __pbn__clientId = value; }
      }
      public bool ShouldSerializeclientId() => __pbn__clientId != null;
      public void ResetclientId() => __pbn__clientId = null;
      private string __pbn__clientId;

      [global::ProtoBuf.ProtoMember(3)]
      [global::System.ComponentModel.DefaultValue("")]
      public string serverResponseTopic
      {
        get { return __pbn__serverResponseTopic ?? ""; }
        set { __pbn__serverResponseTopic = value; }
      }
      public bool ShouldSerializeserverResponseTopic() => __pbn__serverResponseTopic != null;
      public void ResetserverResponseTopic() => __pbn__serverResponseTopic = null;
      private string __pbn__serverResponseTopic;

      /// <summary>
      /// Implemented explicitly, so it is reachable only through the IExtensible interface. The ref
      /// to the private field lets protobuf-net allocate storage on first use when createIfMissing
      /// is true; when it is false and nothing is stored, no storage is created.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Top-level container that groups eight sub-configurations as fields 1 to 8. Each is an
    /// optional message reference with no ShouldSerialize method, because a null reference already
    /// means absent. A caller can fill only the sections it wants to send, and after reading, a
    /// section the sender left out stays null.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class WifiAppConfig : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      [global::ProtoBuf.ProtoMember(1)]
      public WifiStaConfig wifiConfig { get; set; }

      [global::ProtoBuf.ProtoMember(2)]
      public ApiConfig apiConfig { get; set; }

      [global::ProtoBuf.ProtoMember(3)]
      public FactoryConfig factoryConfig { get; set; }

      [global::ProtoBuf.ProtoMember(4)]
      public WifiProfileConfig wifiProfileConfig { get; set; }

      [global::ProtoBuf.ProtoMember(5)]
      public HostMediaOutputConfig hostMediaOutputConfig { get; set; }

      /// <summary>
      /// This field's type comes from the App.Ble namespace, so the container also nests a message
      /// defined outside this namespace.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6)]
      public global::App.Ble.RoutingMessage consoleLog { get; set; }

      [global::ProtoBuf.ProtoMember(7)]
      public PowerConsumptionConfig powerConsumptionConfig { get; set; }

      [global::ProtoBuf.ProtoMember(8)]
      public MqttConfig mqttConfig { get; set; }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Device status report: two security flags as fields 1 and 2 plus two nested status messages.
    /// The enums declared inside it are shared by the nested DisconnectInfo and ServerConnHandle
    /// classes, which refer to them by the qualified WifiInfoV2 name.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class WifiInfoV2 : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      [global::ProtoBuf.ProtoMember(1)]
      public bool secureBoot
      {
        // Unset reads as false, the same as an explicit false; only ShouldSerializesecureBoot
        // shows whether the sender actually supplied the flag.
        get { return __pbn__secureBoot ?? default(bool); }
        set { __pbn__secureBoot = value; }
      }
      public bool ShouldSerializesecureBoot() => __pbn__secureBoot != null;
      public void ResetsecureBoot() => __pbn__secureBoot = null;
      private bool? __pbn__secureBoot;

      [global::ProtoBuf.ProtoMember(2)]
      public bool flashEncrypt
      {
        get { return __pbn__flashEncrypt ?? default(bool); }
        set { __pbn__flashEncrypt = value; }
      }
      public bool ShouldSerializeflashEncrypt() => __pbn__flashEncrypt != null;
      public void ResetflashEncrypt() => __pbn__flashEncrypt = null;
      private bool? __pbn__flashEncrypt;

      /// <summary>
      /// Null when the sender did not include field 3; both this and serverConnInfo need a null
      /// check before their members are read.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3)]
      public DisconnectInfo disconnectInfo { get; set; }

      [global::ProtoBuf.ProtoMember(4)]
      public ServerConnHandle serverConnInfo { get; set; }

      /// <summary>
      /// Values are the protobuf wire numbers, and the Name attributes give the schema names.
      /// Unknown = 0 also serves as the fallback the getter below returns when the field is unset.
      /// </summary>
      [global::ProtoBuf.ProtoContract()]
      public enum WifiChipType
      {
          [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN")]
          Unknown = 0,
          [global::ProtoBuf.ProtoEnum(Name=@"CYPRESS")]
          Cypress = 1,
          [global::ProtoBuf.ProtoEnum(Name=@"ESP")]
          Esp = 2,
      }

      /// <summary>
      /// Pairs the chip kind with a numeric disconnect reason. Each field follows the
      /// nullable-backing pattern, so an empty message reads as Unknown and 0.
      /// </summary>
      [global::ProtoBuf.ProtoContract()]
      public class DisconnectInfo : global::ProtoBuf.IExtensible
      {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        [global::ProtoBuf.ProtoMember(1)]
        [global::System.ComponentModel.DefaultValue(WifiInfoV2.WifiChipType.Unknown)]
        public WifiInfoV2.WifiChipType wifiChipType
        {
          get { return __pbn__wifiChipType ?? WifiInfoV2.WifiChipType.Unknown; }
          set { __pbn__wifiChipType = value; }
        }
        public bool ShouldSerializewifiChipType() => __pbn__wifiChipType != null;
        public void ResetwifiChipType() => __pbn__wifiChipType = null;
        private WifiInfoV2.WifiChipType? __pbn__wifiChipType;

        [global::ProtoBuf.ProtoMember(2)]
        public uint disconnectReason
        {
          // Kept as a raw uint; the class does not map the number to any enum, and an unset value
          // reads as 0.
          get { return __pbn__disconnectReason ?? default(uint); }
          set { __pbn__disconnectReason = value; }
        }
        public bool ShouldSerializedisconnectReason() => __pbn__disconnectReason != null;
        public void ResetdisconnectReason() => __pbn__disconnectReason = null;
        private uint? __pbn__disconnectReason;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      }

      /// <summary>
      /// The numbers 0 to 5 are what travel on the wire, so renaming a member is harmless, but
      /// renumbering one changes how existing messages decode.
      /// </summary>
      [global::ProtoBuf.ProtoContract()]
      public enum ServerConnState
      {
          [global::ProtoBuf.ProtoEnum(Name=@"IDLE")]
          Idle = 0,
          [global::ProtoBuf.ProtoEnum(Name=@"SYNC_TIME")]
          SyncTime = 1,
          [global::ProtoBuf.ProtoEnum(Name=@"GET_CONFIG")]
          GetConfig = 2,
          [global::ProtoBuf.ProtoEnum(Name=@"CONNECTING")]
          Connecting = 3,
          [global::ProtoBuf.ProtoEnum(Name=@"CONNECTED")]
          Connected = 4,
          [global::ProtoBuf.ProtoEnum(Name=@"DISCONNECTED")]
          Disconnected = 5,
      }

      /// <summary>
      /// ApiDefault = 0 is kept separate from Api = 1, so "not specified" and an explicit API
      /// choice stay distinct on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoContract()]
      public enum ServerPollingType
      {
          [global::ProtoBuf.ProtoEnum(Name=@"API_DEFAULT")]
          ApiDefault = 0,
          [global::ProtoBuf.ProtoEnum(Name=@"API")]
          Api = 1,
          [global::ProtoBuf.ProtoEnum(Name=@"MQTT")]
          Mqtt = 2,
      }

      /// <summary>
      /// Reports the server connection state, the polling method and a numeric error code. When
      /// connState and pollingType are unset they read as Idle and ApiDefault, the values named in
      /// their DefaultValue attributes.
      /// </summary>
      [global::ProtoBuf.ProtoContract()]
      public class ServerConnHandle : global::ProtoBuf.IExtensible
      {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        [global::ProtoBuf.ProtoMember(1)]
        [global::System.ComponentModel.DefaultValue(WifiInfoV2.ServerConnState.Idle)]
        public WifiInfoV2.ServerConnState connState
        {
          get { return __pbn__connState ?? WifiInfoV2.ServerConnState.Idle; }
          set { __pbn__connState = value; }
        }
        public bool ShouldSerializeconnState() => __pbn__connState != null;
        public void ResetconnState() => __pbn__connState = null;
        private WifiInfoV2.ServerConnState? __pbn__connState;

        [global::ProtoBuf.ProtoMember(2)]
        [global::System.ComponentModel.DefaultValue(WifiInfoV2.ServerPollingType.ApiDefault)]
        public WifiInfoV2.ServerPollingType pollingType
        {
          get { return __pbn__pollingType ?? WifiInfoV2.ServerPollingType.ApiDefault; }
          set { __pbn__pollingType = value; }
        }
        public bool ShouldSerializepollingType() => __pbn__pollingType != null;
        public void ResetpollingType() => __pbn__pollingType = null;
        private WifiInfoV2.ServerPollingType? __pbn__pollingType;

        [global::ProtoBuf.ProtoMember(3)]
        public uint connStateErr
        {
          // Unset reads as 0, so a zero here cannot on its own show that the sender actually wrote
          // the field.
          get { return __pbn__connStateErr ?? default(uint); }
          set { __pbn__connStateErr = value; }
        }
        public bool ShouldSerializeconnStateErr() => __pbn__connStateErr != null;
        public void ResetconnStateErr() => __pbn__connStateErr = null;
        private uint? __pbn__connStateErr;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      }

      /// <summary>
      /// Extension storage for WifiInfoV2 itself; each nested message class keeps its own separate
      /// storage.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// One entry of a Wi-Fi scan. Fields 1 to 3 and 6 to 7 declare lower-case schema names in their
    /// Name arguments, while the binary encoding depends only on the field numbers.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class WifiScanResultItem : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      /// <summary>
      /// The Name argument sets the schema name "ssid"; the C# property name can differ without
      /// changing the binary format.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, Name=@"ssid")]
      [global::System.ComponentModel.DefaultValue("")]
      public string Ssid
      {
        get { return __pbn__Ssid ?? ""; }
        set { __pbn__Ssid = value; }
      }
      public bool ShouldSerializeSsid() => __pbn__Ssid != null;
      public void ResetSsid() => __pbn__Ssid = null;
      private string __pbn__Ssid;

      [global::ProtoBuf.ProtoMember(2, Name=@"rssi")]
      public int Rssi
      {
        // Without a DataFormat option, protobuf-net writes int as a plain varint, so a negative
        // value such as -60 takes ten bytes on the wire.
        get { return __pbn__Rssi ?? default(int); }
        set { __pbn__Rssi = value; }
      }
      public bool ShouldSerializeRssi() => __pbn__Rssi != null;
      public void ResetRssi() => __pbn__Rssi = null;
      private int? __pbn__Rssi;

      [global::ProtoBuf.ProtoMember(3, Name=@"channel")]
      public uint Channel
      {
        get { return __pbn__Channel ?? default(uint); }
        set { __pbn__Channel = value; }
      }
      public bool ShouldSerializeChannel() => __pbn__Channel != null;
      public void ResetChannel() => __pbn__Channel = null;
      private uint? __pbn__Channel;

      [global::ProtoBuf.ProtoMember(4)]
      [global::System.ComponentModel.DefaultValue(WifiAuthenMode.WifiAuthMax)]
      public WifiAuthenMode authenMode
      {
        // An item with no field 4 reads as WifiAuthMax rather than a zero value, because that is
        // the default named in the getter and the attribute.
        get { return __pbn__authenMode ?? WifiAuthenMode.WifiAuthMax; }
        set { __pbn__authenMode = value; }
      }
      public bool ShouldSerializeauthenMode() => __pbn__authenMode != null;
      public void ResetauthenMode() => __pbn__authenMode = null;
      private WifiAuthenMode? __pbn__authenMode;

      [global::ProtoBuf.ProtoMember(5)]
      [global::System.ComponentModel.DefaultValue(WifiBssType.BssTypeUnknown)]
      public WifiBssType bssType
      {
        get { return __pbn__bssType ?? WifiBssType.BssTypeUnknown; }
        set { __pbn__bssType = value; }
      }
      public bool ShouldSerializebssType() => __pbn__bssType != null;
      public void ResetbssType() => __pbn__bssType = null;
      private WifiBssType? __pbn__bssType;

      [global::ProtoBuf.ProtoMember(6, Name=@"band")]
      [global::System.ComponentModel.DefaultValue(WifiBand.WifiBandUnknown)]
      public WifiBand Band
      {
        get { return __pbn__Band ?? WifiBand.WifiBandUnknown; }
        set { __pbn__Band = value; }
      }
      public bool ShouldSerializeBand() => __pbn__Band != null;
      public void ResetBand() => __pbn__Band = null;
      private WifiBand? __pbn__Band;

      [global::ProtoBuf.ProtoMember(7, Name=@"bssid")]
      public byte[] Bssid
      {
        // Unlike the string fields, there is no fallback: an unset BSSID reads as null, not as an
        // empty array.
        get { return __pbn__Bssid; }
        set { __pbn__Bssid = value; }
      }
      public bool ShouldSerializeBssid() => __pbn__Bssid != null;
      public void ResetBssid() => __pbn__Bssid = null;
      private byte[] __pbn__Bssid;

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Wraps the repeated field 1 so a whole scan can be sent as one message.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class WifiScanResultList : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      [global::ProtoBuf.ProtoMember(1, Name=@"results")]
      public global::System.Collections.Generic.List<WifiScanResultItem> Results { get; } = new global::System.Collections.Generic.List<WifiScanResultItem>();

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public class WifiAppConfigUpdate : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      /// <summary>
      /// The schema name is the singular configTagList while the property is plural; the binary
      /// encoding uses only field number 1.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, Name=@"configTagList")]
      public global::System.Collections.Generic.List<ConfigTag> configTagLists { get; } = new global::System.Collections.Generic.List<ConfigTag>();

      /// <summary>
      /// A tag string paired with an opaque byte value. The class does not define how Val is laid
      /// out, and that can differ from one tag to another.
      /// </summary>
      [global::ProtoBuf.ProtoContract()]
      public class ConfigTag : global::ProtoBuf.IExtensible
      {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        [global::ProtoBuf.ProtoMember(1, Name=@"tag")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Tag
        {
          get { return __pbn__Tag ?? ""; }
          set { __pbn__Tag = value; }
        }
        public bool ShouldSerializeTag() => __pbn__Tag != null;
        public void ResetTag() => __pbn__Tag = null;
        private string __pbn__Tag;

        [global::ProtoBuf.ProtoMember(2, Name=@"val")]
        public byte[] Val
        {
          // Returned exactly as stored, so null means field 2 was absent; a zero-length array is
          // non-null and is still written.
          get { return __pbn__Val; }
          set { __pbn__Val = value; }
        }
        public bool ShouldSerializeVal() => __pbn__Val != null;
        public void ResetVal() => __pbn__Val = null;
        private byte[] __pbn__Val;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// A configuration write command: cmdType picks the step, configType picks which configuration
    /// is meant, and cmdData carries bytes. The nested StartWriteConfig and WriteConfig classes are
    /// not fields of this class, so they are encoded on their own and are not placed in cmdData by
    /// this class.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class WriteConfigCmd : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      /// <summary>
      /// There is no member with value 0; an unset cmdType still reads as StartWriteConfig because
      /// the getter below falls back to it.
      /// </summary>
      [global::ProtoBuf.ProtoContract()]
      public enum CmdType
      {

          [global::ProtoBuf.ProtoEnum(Name=@"START_WRITE_CONFIG")]
          StartWriteConfig = 1,
          [global::ProtoBuf.ProtoEnum(Name=@"WRITE_CONFIG")]
          WriteConfig = 2,
          [global::ProtoBuf.ProtoEnum(Name=@"COMPLETED_WRITE_CONFIG")]
          CompletedWriteConfig = 3,
      }

      [global::ProtoBuf.ProtoContract()]
      public enum ConfigType
      {
          [global::ProtoBuf.ProtoEnum(Name=@"WIFI_PROFILE_CONFIG")]
          WifiProfileConfig = 1,
          [global::ProtoBuf.ProtoEnum(Name=@"WIFI_CONFIG")]
          WifiConfig = 2,
      }

      [global::ProtoBuf.ProtoMember(1)]
      [global::System.ComponentModel.DefaultValue(WriteConfigCmd.CmdType.StartWriteConfig)]
      public WriteConfigCmd.CmdType cmdType
      {
        // A command read without field 1 reports StartWriteConfig, the same as one that set it
        // explicitly; ShouldSerializecmdType tells the two apart.
        get { return __pbn__cmdType ?? WriteConfigCmd.CmdType.StartWriteConfig; }
        set { __pbn__cmdType = value; }
      }
      public bool ShouldSerializecmdType() => __pbn__cmdType != null;
      public void ResetcmdType() => __pbn__cmdType = null;
      private WriteConfigCmd.CmdType? __pbn__cmdType;

      [global::ProtoBuf.ProtoMember(2)]
      public byte[] cmdData
      {
        // Raw payload with no fallback value; null means field 2 was absent.
        get { return __pbn__cmdData; }
        set { __pbn__cmdData = value; }
      }
      public bool ShouldSerializecmdData() => __pbn__cmdData != null;
      public void ResetcmdData() => __pbn__cmdData = null;
      private byte[] __pbn__cmdData;

      [global::ProtoBuf.ProtoMember(3)]
      [global::System.ComponentModel.DefaultValue(WriteConfigCmd.ConfigType.WifiProfileConfig)]
      public WriteConfigCmd.ConfigType configType
      {
        // Like cmdType, it falls back to the value 1 member, WifiProfileConfig, when unset, since
        // this enum also has no 0 value.
        get { return __pbn__configType ?? WriteConfigCmd.ConfigType.WifiProfileConfig; }
        set { __pbn__configType = value; }
      }
      public bool ShouldSerializeconfigType() => __pbn__configType != null;
      public void ResetconfigType() => __pbn__configType = null;
      private WriteConfigCmd.ConfigType? __pbn__configType;

      /// <summary>
      /// Declares a total size and a checksum as two optional uints. Both read as 0 when unset, so
      /// callers need ShouldSerializeconfigSize and ShouldSerializeCrc32 to check that they were
      /// supplied.
      /// </summary>
      [global::ProtoBuf.ProtoContract()]
      public class StartWriteConfig : global::ProtoBuf.IExtensible
      {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        [global::ProtoBuf.ProtoMember(1)]
        public uint configSize
        {
          get { return __pbn__configSize ?? default(uint); }
          set { __pbn__configSize = value; }
        }
        public bool ShouldSerializeconfigSize() => __pbn__configSize != null;
        public void ResetconfigSize() => __pbn__configSize = null;
        private uint? __pbn__configSize;

        [global::ProtoBuf.ProtoMember(2, Name=@"crc32")]
        public uint Crc32
        {
          // Stored as a plain uint; nothing in this class computes or checks the value.
          get { return __pbn__Crc32 ?? default(uint); }
          set { __pbn__Crc32 = value; }
        }
        public bool ShouldSerializeCrc32() => __pbn__Crc32 != null;
        public void ResetCrc32() => __pbn__Crc32 = null;
        private uint? __pbn__Crc32;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      }

      /// <summary>
      /// One chunk of a write, given as a byte offset plus the chunk data. For example, Offset 512
      /// with a 256-byte Data array describes bytes 512 to 767 of the whole configuration.
      /// </summary>
      [global::ProtoBuf.ProtoContract()]
      public class WriteConfig : global::ProtoBuf.IExtensible
      {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        [global::ProtoBuf.ProtoMember(1, Name=@"offset")]
        public uint Offset
        {
          get { return __pbn__Offset ?? default(uint); }
          set { __pbn__Offset = value; }
        }
        public bool ShouldSerializeOffset() => __pbn__Offset != null;
        public void ResetOffset() => __pbn__Offset = null;
        private uint? __pbn__Offset;

        [global::ProtoBuf.ProtoMember(2, Name=@"data")]
        public byte[] Data
        {
          // A zero-length Data array is non-null, so it is written as an empty field 2, while null
          // leaves field 2 out entirely.
          get { return __pbn__Data; }
          set { __pbn__Data = value; }
        }
        public bool ShouldSerializeData() => __pbn__Data != null;
        public void ResetData() => __pbn__Data = null;
        private byte[] __pbn__Data;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    #endregion

}
