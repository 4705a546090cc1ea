/*
 * Defines the protobuf-net message that carries a device configuration as numbered fields: raw
 * byte arrays, integer, bool and enum scalars, nested messages and repeated lists. Each optional
 * scalar or byte-array member keeps its value in a nullable or reference backing field, so
 * presence is tracked apart from the value. The public getter substitutes a fallback when the
 * field is absent, ShouldSerializeX reports presence to the serializer, and ResetX returns the
 * field to absent. Fields read from the wire that match no tag here are kept in the extension
 * store and written out again. The nested CardOutput enum lists output kinds, with several alias
 * names sharing values.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
  /// <summary>
  /// protobuf-net encodes this class by the ProtoMember tag numbers, not by member order or C#
  /// names, and not every number between 1 and 104 is used. The members for tags 63 and 64 are
  /// declared out of numeric order without any effect on the bytes. Changing a tag number or a
  /// DataFormat changes the encoding, so peers built on the old numbering can no longer exchange
  /// the message.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class Configuration : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds fields read from the wire whose tag numbers match no ProtoMember here. It stays null
    /// until protobuf-net asks for it with createIfMissing true. Its contents are written back on
    /// serialization, so settings from a peer with more tags survive being read and re-sent through
    /// this class.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Explicit IExtensible implementation. Passing the field by ref lets
    /// Extensible.GetExtensionObject create the store in place on first need, while a call with
    /// createIfMissing false leaves an unset store null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Byte-array fields use null as absent, and a null array is left out of the output. An empty
    /// array is not null, so ShouldSerialize returns true and a zero-length field is written. The
    /// getter hands back the stored array itself, so editing its bytes edits this message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1)]
    public byte[] orgIdAndSerial
    {
      get => __pbn__orgIdAndSerial;
      set => __pbn__orgIdAndSerial = value;
    }
    private byte[] __pbn__orgIdAndSerial;
    /// <summary>
    /// protobuf-net finds this method through its ShouldSerialize-plus-member-name convention. If
    /// the property is renamed without renaming this method to match, the presence check is no
    /// longer found.
    /// </summary>
    public bool ShouldSerializeorgIdAndSerial() => __pbn__orgIdAndSerial != null;
    public void ResetorgIdAndSerial() => __pbn__orgIdAndSerial = null;

    [global::ProtoBuf.ProtoMember(2)]
    public byte[] beaconData
    {
      get => __pbn__beaconData;
      set => __pbn__beaconData = value;
    }
    private byte[] __pbn__beaconData;
    public bool ShouldSerializebeaconData() => __pbn__beaconData != null;
    public void ResetbeaconData() => __pbn__beaconData = null;

    [global::ProtoBuf.ProtoMember(3)]
    public byte[] globalTempTransportKey
    {
      get => __pbn__globalTempTransportKey;
      set => __pbn__globalTempTransportKey = value;
    }
    private byte[] __pbn__globalTempTransportKey;
    public bool ShouldSerializeglobalTempTransportKey() => __pbn__globalTempTransportKey != null;
    public void ResetglobalTempTransportKey() => __pbn__globalTempTransportKey = null;

    [global::ProtoBuf.ProtoMember(4)]
    public byte[] transportKey
    {
      get => __pbn__transportKey;
      set => __pbn__transportKey = value;
    }
    private byte[] __pbn__transportKey;
    public bool ShouldSerializetransportKey() => __pbn__transportKey != null;
    public void ResettransportKey() => __pbn__transportKey = null;

    [global::ProtoBuf.ProtoMember(5)]
    public byte[] doorName
    {
      get => __pbn__doorName;
      set => __pbn__doorName = value;
    }
    private byte[] __pbn__doorName;
    public bool ShouldSerializedoorName() => __pbn__doorName != null;
    public void ResetdoorName() => __pbn__doorName = null;

    [global::ProtoBuf.ProtoMember(6)]
    public byte[] keyVersion
    {
      get => __pbn__keyVersion;
      set => __pbn__keyVersion = value;
    }
    private byte[] __pbn__keyVersion;
    public bool ShouldSerializekeyVersion() => __pbn__keyVersion != null;
    public void ResetkeyVersion() => __pbn__keyVersion = null;

    [global::ProtoBuf.ProtoMember(7)]
    public byte[] devConf
    {
      get => __pbn__devConf;
      set => __pbn__devConf = value;
    }
    private byte[] __pbn__devConf;
    public bool ShouldSerializedevConf() => __pbn__devConf != null;
    public void ResetdevConf() => __pbn__devConf = null;

    [global::ProtoBuf.ProtoMember(8)]
    public byte[] rssiConf
    {
      get => __pbn__rssiConf;
      set => __pbn__rssiConf = value;
    }
    private byte[] __pbn__rssiConf;
    public bool ShouldSerializerssiConf() => __pbn__rssiConf != null;
    public void ResetrssiConf() => __pbn__rssiConf = null;

    [global::ProtoBuf.ProtoMember(9)]
    public byte[] trickleChargeConf
    {
      get => __pbn__trickleChargeConf;
      set => __pbn__trickleChargeConf = value;
    }
    private byte[] __pbn__trickleChargeConf;
    public bool ShouldSerializetrickleChargeConf() => __pbn__trickleChargeConf != null;
    public void ResettrickleChargeConf() => __pbn__trickleChargeConf = null;

    /// <summary>
    /// uint fields are written as plain varints, so their size grows with the value: 100 takes one
    /// byte, while 300 takes two (0xAC 0x02).
    /// </summary>
    [global::ProtoBuf.ProtoMember(10)]
    public uint activationRange
    {
      // An absent field reads as 0 rather than null. Through the getter alone a caller cannot tell
      // unset from an explicit 0; ShouldSerializeactivationRange tells them apart.
      get => __pbn__activationRange ?? default;
      // Any assignment, 0 included, marks the field present. After activationRange = 0 the backing
      // field holds 0, ShouldSerializeactivationRange is true, and a zero varint is written for
      // tag 10.
      set => __pbn__activationRange = value;
    }
    /// <summary>
    /// This nullable backing field is what records presence: null means tag 10 was neither read
    /// from the wire nor set since the last reset.
    /// </summary>
    private uint? __pbn__activationRange;
    public bool ShouldSerializeactivationRange() => __pbn__activationRange != null;
    /// <summary>
    /// For value-typed fields this is the only way back to absent, since the setter always stores a
    /// non-null value. Afterwards the getter still returns 0, but nothing is written for tag 10.
    /// </summary>
    public void ResetactivationRange() => __pbn__activationRange = null;

    /// <summary>
    /// ZigZag maps a signed value to an unsigned one before the varint, n to (n &lt;&lt; 1) ^ (n
    /// &gt;&gt; 31). So -70 becomes 139 and takes two bytes, where a negative int without ZigZag
    /// would take ten. The receiving side must decode this tag as a zigzag value, or -70 reads back
    /// as 139.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int rssiLeashingThreshold
    {
      get => __pbn__rssiLeashingThreshold ?? default;
      set => __pbn__rssiLeashingThreshold = value;
    }
    private int? __pbn__rssiLeashingThreshold;
    public bool ShouldSerializerssiLeashingThreshold() => __pbn__rssiLeashingThreshold != null;
    public void ResetrssiLeashingThreshold() => __pbn__rssiLeashingThreshold = null;

    /// <summary>
    /// Same zigzag encoding as tag 11: -1 becomes 1 and 1 becomes 2, so small magnitudes of either
    /// sign stay one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int txPower
    {
      get => __pbn__txPower ?? default;
      set => __pbn__txPower = value;
    }
    private int? __pbn__txPower;
    public bool ShouldSerializetxPower() => __pbn__txPower != null;
    public void ResettxPower() => __pbn__txPower = null;

    [global::ProtoBuf.ProtoMember(13)]
    public uint rssiTapLevel
    {
      get => __pbn__rssiTapLevel ?? default;
      set => __pbn__rssiTapLevel = value;
    }
    private uint? __pbn__rssiTapLevel;
    public bool ShouldSerializerssiTapLevel() => __pbn__rssiTapLevel != null;
    public void ResetrssiTapLevel() => __pbn__rssiTapLevel = null;

    /// <summary>
    /// Declared as a zigzag int rather than a bool, so it carries any int value. Nothing in this
    /// class limits it to 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int enableLeashing
    {
      get => __pbn__enableLeashing ?? default;
      set => __pbn__enableLeashing = value;
    }
    private int? __pbn__enableLeashing;
    public bool ShouldSerializeenableLeashing() => __pbn__enableLeashing != null;
    public void ResetenableLeashing() => __pbn__enableLeashing = null;

    /// <summary>
    /// The Name given here only changes the field name protobuf-net reports, such as in a schema it
    /// emits. The binary form carries tag 15 and nothing else, so renaming the C# property does not
    /// change the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, Name = @"antipassback")]
    public byte[] Antipassback
    {
      get => __pbn__Antipassback;
      set => __pbn__Antipassback = value;
    }
    private byte[] __pbn__Antipassback;
    public bool ShouldSerializeAntipassback() => __pbn__Antipassback != null;
    public void ResetAntipassback() => __pbn__Antipassback = null;

    [global::ProtoBuf.ProtoMember(16, Name = @"uuid")]
    public byte[] Uuid
    {
      get => __pbn__Uuid;
      set => __pbn__Uuid = value;
    }
    private byte[] __pbn__Uuid;
    public bool ShouldSerializeUuid() => __pbn__Uuid != null;
    public void ResetUuid() => __pbn__Uuid = null;

    [global::ProtoBuf.ProtoMember(17)]
    public uint detectSleep
    {
      get => __pbn__detectSleep ?? default;
      set => __pbn__detectSleep = value;
    }
    private uint? __pbn__detectSleep;
    public bool ShouldSerializedetectSleep() => __pbn__detectSleep != null;
    public void ResetdetectSleep() => __pbn__detectSleep = null;

    [global::ProtoBuf.ProtoMember(19)]
    public byte[] exMacList
    {
      get => __pbn__exMacList;
      set => __pbn__exMacList = value;
    }
    private byte[] __pbn__exMacList;
    public bool ShouldSerializeexMacList() => __pbn__exMacList != null;
    public void ResetexMacList() => __pbn__exMacList = null;

    [global::ProtoBuf.ProtoMember(20)]
    public byte[] exKeyList
    {
      get => __pbn__exKeyList;
      set => __pbn__exKeyList = value;
    }
    private byte[] __pbn__exKeyList;
    public bool ShouldSerializeexKeyList() => __pbn__exKeyList != null;
    public void ResetexKeyList() => __pbn__exKeyList = null;

    [global::ProtoBuf.ProtoMember(21)]
    public byte[] keypadInfo
    {
      get => __pbn__keypadInfo;
      set => __pbn__keypadInfo = value;
    }
    private byte[] __pbn__keypadInfo;
    public bool ShouldSerializekeypadInfo() => __pbn__keypadInfo != null;
    public void ResetkeypadInfo() => __pbn__keypadInfo = null;

    [global::ProtoBuf.ProtoMember(22)]
    public uint mifareReadBlockCount
    {
      get => __pbn__mifareReadBlockCount ?? default;
      set => __pbn__mifareReadBlockCount = value;
    }
    private uint? __pbn__mifareReadBlockCount;
    public bool ShouldSerializemifareReadBlockCount() => __pbn__mifareReadBlockCount != null;
    public void ResetmifareReadBlockCount() => __pbn__mifareReadBlockCount = null;

    [global::ProtoBuf.ProtoMember(23, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int pushToOpen
    {
      get => __pbn__pushToOpen ?? default;
      set => __pbn__pushToOpen = value;
    }
    private int? __pbn__pushToOpen;
    public bool ShouldSerializepushToOpen() => __pbn__pushToOpen != null;
    public void ResetpushToOpen() => __pbn__pushToOpen = null;

    [global::ProtoBuf.ProtoMember(24)]
    public byte[] uuidList
    {
      get => __pbn__uuidList;
      set => __pbn__uuidList = value;
    }
    private byte[] __pbn__uuidList;
    public bool ShouldSerializeuuidList() => __pbn__uuidList != null;
    public void ResetuuidList() => __pbn__uuidList = null;

    [global::ProtoBuf.ProtoMember(25)]
    public byte[] configDateTime
    {
      get => __pbn__configDateTime;
      set => __pbn__configDateTime = value;
    }
    private byte[] __pbn__configDateTime;
    public bool ShouldSerializeconfigDateTime() => __pbn__configDateTime != null;
    public void ResetconfigDateTime() => __pbn__configDateTime = null;

    [global::ProtoBuf.ProtoMember(26, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int rssiSamplesForJitter
    {
      get => __pbn__rssiSamplesForJitter ?? default;
      set => __pbn__rssiSamplesForJitter = value;
    }
    private int? __pbn__rssiSamplesForJitter;
    public bool ShouldSerializerssiSamplesForJitter() => __pbn__rssiSamplesForJitter != null;
    public void ResetrssiSamplesForJitter() => __pbn__rssiSamplesForJitter = null;

    [global::ProtoBuf.ProtoMember(27)]
    public uint jitterFilterRange
    {
      get => __pbn__jitterFilterRange ?? default;
      set => __pbn__jitterFilterRange = value;
    }
    private uint? __pbn__jitterFilterRange;
    public bool ShouldSerializejitterFilterRange() => __pbn__jitterFilterRange != null;
    public void ResetjitterFilterRange() => __pbn__jitterFilterRange = null;

    /// <summary>
    /// Nested-message fields are plain auto-properties with no presence methods. Null leaves the
    /// tag out of the output, and when reading, an absent tag leaves the property null, so callers
    /// must check for null before reaching into it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, Name = @"osdp")]
    public OSDPConf Osdp { get; set; }

    [global::ProtoBuf.ProtoMember(29)]
    [global::System.ComponentModel.DefaultValue(CardOutput.OutputUnknown)]
    public CardOutput sensorOutput
    {
      // Absent reads as CardOutput.OutputUnknown rather than the enum's zero, because no
      // CardOutput member has the value 0. The DefaultValue attribute above names the same
      // fallback.
      get => __pbn__sensorOutput ?? CardOutput.OutputUnknown;
      set => __pbn__sensorOutput = value;
    }
    private CardOutput? __pbn__sensorOutput;
    /// <summary>
    /// Presence decides the output here as well. Explicitly setting sensorOutput to OutputUnknown
    /// writes 65535 for tag 29, while leaving it absent writes nothing, even though both read back
    /// the same through the getter.
    /// </summary>
    public bool ShouldSerializesensorOutput() => __pbn__sensorOutput != null;
    public void ResetsensorOutput() => __pbn__sensorOutput = null;

    [global::ProtoBuf.ProtoMember(30, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int beepOnCardRead
    {
      get => __pbn__beepOnCardRead ?? default;
      set => __pbn__beepOnCardRead = value;
    }
    private int? __pbn__beepOnCardRead;
    public bool ShouldSerializebeepOnCardRead() => __pbn__beepOnCardRead != null;
    public void ResetbeepOnCardRead() => __pbn__beepOnCardRead = null;

    [global::ProtoBuf.ProtoMember(33)]
    public BitTransformation bitTransformation { get; set; }

    [global::ProtoBuf.ProtoMember(34, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int alwaysConnect2AppleDevices
    {
      get => __pbn__alwaysConnect2AppleDevices ?? default;
      set => __pbn__alwaysConnect2AppleDevices = value;
    }
    private int? __pbn__alwaysConnect2AppleDevices;
    public bool ShouldSerializealwaysConnect2AppleDevices() => __pbn__alwaysConnect2AppleDevices != null;
    public void ResetalwaysConnect2AppleDevices() => __pbn__alwaysConnect2AppleDevices = null;

    [global::ProtoBuf.ProtoMember(36)]
    public F2FConf f2fConf { get; set; }

    [global::ProtoBuf.ProtoMember(37)]
    public WiegandConf wiegandConf { get; set; }

    [global::ProtoBuf.ProtoMember(38)]
    public uint sensorOutputBitmask
    {
      get => __pbn__sensorOutputBitmask ?? default;
      set => __pbn__sensorOutputBitmask = value;
    }
    private uint? __pbn__sensorOutputBitmask;
    public bool ShouldSerializesensorOutputBitmask() => __pbn__sensorOutputBitmask != null;
    public void ResetsensorOutputBitmask() => __pbn__sensorOutputBitmask = null;

    /// <summary>
    /// bool fields go out as varint 0 or 1. An explicit false is present and written; after
    /// reading, it is told apart from an unset field only through
    /// ShouldSerializewakeUpBeaconEnabled.
    /// </summary>
    [global::ProtoBuf.ProtoMember(39)]
    public bool wakeUpBeaconEnabled
    {
      get => __pbn__wakeUpBeaconEnabled ?? default;
      set => __pbn__wakeUpBeaconEnabled = value;
    }
    private bool? __pbn__wakeUpBeaconEnabled;
    public bool ShouldSerializewakeUpBeaconEnabled() => __pbn__wakeUpBeaconEnabled != null;
    public void ResetwakeUpBeaconEnabled() => __pbn__wakeUpBeaconEnabled = null;

    [global::ProtoBuf.ProtoMember(40)]
    public Desfire desfireConf { get; set; }

    [global::ProtoBuf.ProtoMember(41)]
    public AppleVAS appleVas { get; set; }

    [global::ProtoBuf.ProtoMember(42)]
    public byte[] globalTransportKey
    {
      get => __pbn__globalTransportKey;
      set => __pbn__globalTransportKey = value;
    }
    private byte[] __pbn__globalTransportKey;
    public bool ShouldSerializeglobalTransportKey() => __pbn__globalTransportKey != null;
    public void ResetglobalTransportKey() => __pbn__globalTransportKey = null;

    [global::ProtoBuf.ProtoMember(43)]
    public CardPollerConfig cardPollerConfig { get; set; }

    [global::ProtoBuf.ProtoMember(44)]
    public byte[] houseEccKey
    {
      get => __pbn__houseEccKey;
      set => __pbn__houseEccKey = value;
    }
    private byte[] __pbn__houseEccKey;
    public bool ShouldSerializehouseEccKey() => __pbn__houseEccKey != null;
    public void ResethouseEccKey() => __pbn__houseEccKey = null;

    [global::ProtoBuf.ProtoMember(45)]
    public uint environmentId
    {
      get => __pbn__environmentId ?? default;
      set => __pbn__environmentId = value;
    }
    private uint? __pbn__environmentId;
    public bool ShouldSerializeenvironmentId() => __pbn__environmentId != null;
    public void ResetenvironmentId() => __pbn__environmentId = null;

    [global::ProtoBuf.ProtoMember(46)]
    public bool avoidTriggerAppleWallet
    {
      get => __pbn__avoidTriggerAppleWallet ?? default;
      set => __pbn__avoidTriggerAppleWallet = value;
    }
    private bool? __pbn__avoidTriggerAppleWallet;
    public bool ShouldSerializeavoidTriggerAppleWallet() => __pbn__avoidTriggerAppleWallet != null;
    public void ResetavoidTriggerAppleWallet() => __pbn__avoidTriggerAppleWallet = null;

    [global::ProtoBuf.ProtoMember(47)]
    public byte[] credentialSigningKey
    {
      get => __pbn__credentialSigningKey;
      set => __pbn__credentialSigningKey = value;
    }
    private byte[] __pbn__credentialSigningKey;
    public bool ShouldSerializecredentialSigningKey() => __pbn__credentialSigningKey != null;
    public void ResetcredentialSigningKey() => __pbn__credentialSigningKey = null;

    [global::ProtoBuf.ProtoMember(48)]
    public SecurityConfig securityConfig { get; set; }

    [global::ProtoBuf.ProtoMember(49)]
    public uint credentialSamSigningKeyId
    {
      get => __pbn__credentialSamSigningKeyId ?? default;
      set => __pbn__credentialSamSigningKeyId = value;
    }
    private uint? __pbn__credentialSamSigningKeyId;
    public bool ShouldSerializecredentialSamSigningKeyId() => __pbn__credentialSamSigningKeyId != null;
    public void ResetcredentialSamSigningKeyId() => __pbn__credentialSamSigningKeyId = null;

    [global::ProtoBuf.ProtoMember(50)]
    public bool disableBle
    {
      get => __pbn__disableBle ?? default;
      set => __pbn__disableBle = value;
    }
    private bool? __pbn__disableBle;
    public bool ShouldSerializedisableBle() => __pbn__disableBle != null;
    public void ResetdisableBle() => __pbn__disableBle = null;

    [global::ProtoBuf.ProtoMember(51)]
    public bool requireCredentialSignature
    {
      get => __pbn__requireCredentialSignature ?? default;
      set => __pbn__requireCredentialSignature = value;
    }
    private bool? __pbn__requireCredentialSignature;
    public bool ShouldSerializerequireCredentialSignature() => __pbn__requireCredentialSignature != null;
    public void ResetrequireCredentialSignature() => __pbn__requireCredentialSignature = null;

    [global::ProtoBuf.ProtoMember(53)]
    public bool enableTamperDetect
    {
      get => __pbn__enableTamperDetect ?? default;
      set => __pbn__enableTamperDetect = value;
    }
    private bool? __pbn__enableTamperDetect;
    public bool ShouldSerializeenableTamperDetect() => __pbn__enableTamperDetect != null;
    public void ResetenableTamperDetect() => __pbn__enableTamperDetect = null;

    [global::ProtoBuf.ProtoMember(54)]
    public bool enableLeashingV3
    {
      get => __pbn__enableLeashingV3 ?? default;
      set => __pbn__enableLeashingV3 = value;
    }
    private bool? __pbn__enableLeashingV3;
    public bool ShouldSerializeenableLeashingV3() => __pbn__enableLeashingV3 != null;
    public void ResetenableLeashingV3() => __pbn__enableLeashingV3 = null;

    [global::ProtoBuf.ProtoMember(55)]
    public byte[] friendlyName
    {
      get => __pbn__friendlyName;
      set => __pbn__friendlyName = value;
    }
    private byte[] __pbn__friendlyName;
    public bool ShouldSerializefriendlyName() => __pbn__friendlyName != null;
    public void ResetfriendlyName() => __pbn__friendlyName = null;

    [global::ProtoBuf.ProtoMember(56)]
    public CustomerDeviceNumber customerDeviceNumber { get; set; }

    [global::ProtoBuf.ProtoMember(57)]
    public HelperLeashingConfig helperLeashingConfig { get; set; }

    [global::ProtoBuf.ProtoMember(58)]
    public bool autoSenseOsdp
    {
      get => __pbn__autoSenseOsdp ?? default;
      set => __pbn__autoSenseOsdp = value;
    }
    private bool? __pbn__autoSenseOsdp;
    public bool ShouldSerializeautoSenseOsdp() => __pbn__autoSenseOsdp != null;
    public void ResetautoSenseOsdp() => __pbn__autoSenseOsdp = null;

    [global::ProtoBuf.ProtoMember(59)]
    public bool selfEnrollment
    {
      get => __pbn__selfEnrollment ?? default;
      set => __pbn__selfEnrollment = value;
    }
    private bool? __pbn__selfEnrollment;
    public bool ShouldSerializeselfEnrollment() => __pbn__selfEnrollment != null;
    public void ResetselfEnrollment() => __pbn__selfEnrollment = null;

    [global::ProtoBuf.ProtoMember(60)]
    public bool leashingV3ContinuedAuthentication
    {
      get => __pbn__leashingV3ContinuedAuthentication ?? default;
      set => __pbn__leashingV3ContinuedAuthentication = value;
    }
    private bool? __pbn__leashingV3ContinuedAuthentication;
    public bool ShouldSerializeleashingV3ContinuedAuthentication() => __pbn__leashingV3ContinuedAuthentication != null;
    public void ResetleashingV3ContinuedAuthentication() => __pbn__leashingV3ContinuedAuthentication = null;

    [global::ProtoBuf.ProtoMember(61)]
    public St25rConfiguration st25rConfig { get; set; }

    [global::ProtoBuf.ProtoMember(62)]
    public IClass iclassConfig { get; set; }
    
    /// <summary>
    /// Repeated fields are get-only lists created with the object, so they are never null and
    /// cannot be replaced, only cleared or added to. protobuf-net fills them by adding items, so
    /// reading into an existing object appends to what the list already holds, and an empty list
    /// writes nothing. The wire name is singular while the property is plural; only tag 64 reaches
    /// the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(64, Name = @"credentialOutputFormatConfig")]
    public List<CredentialOutputFormatConfig> credentialOutputFormatConfigs { get; } = new List<CredentialOutputFormatConfig>();
    

    [global::ProtoBuf.ProtoMember(63)]
    public bool autoSavingLogEnabled
    {
      get => __pbn__autoSavingLogEnabled ?? default;
      set => __pbn__autoSavingLogEnabled = value;
    }
    private bool? __pbn__autoSavingLogEnabled;
    public bool ShouldSerializeautoSavingLogEnabled() => __pbn__autoSavingLogEnabled != null;
    public void ResetautoSavingLogEnabled() => __pbn__autoSavingLogEnabled = null;

    [global::ProtoBuf.ProtoMember(65)]
    public bool enableUniversalIdentity
    {
      get => __pbn__enableUniversalIdentity ?? default;
      set => __pbn__enableUniversalIdentity = value;
    }
    private bool? __pbn__enableUniversalIdentity;
    public bool ShouldSerializeenableUniversalIdentity() => __pbn__enableUniversalIdentity != null;
    public void ResetenableUniversalIdentity() => __pbn__enableUniversalIdentity = null;

    [global::ProtoBuf.ProtoMember(66)]
    public RssiTable rssiLeashingTable { get; set; }

    [global::ProtoBuf.ProtoMember(67)]
    public bool enableExternalMainBleAntenna
    {
      get => __pbn__enableExternalMainBleAntenna ?? default;
      set => __pbn__enableExternalMainBleAntenna = value;
    }
    private bool? __pbn__enableExternalMainBleAntenna;
    public bool ShouldSerializeenableExternalMainBleAntenna() => __pbn__enableExternalMainBleAntenna != null;
    public void ResetenableExternalMainBleAntenna() => __pbn__enableExternalMainBleAntenna = null;

    [global::ProtoBuf.ProtoMember(68)]
    [global::System.ComponentModel.DefaultValue(PowerMonitorMode.Monitor)]
    public PowerMonitorMode powerMonitorMode
    {
      // Absent reads as PowerMonitorMode.Monitor through the ?? fallback, the same value the
      // DefaultValue attribute names. ResetpowerMonitorMode therefore returns the getter to
      // Monitor, not to the last value set.
      get => __pbn__powerMonitorMode ?? PowerMonitorMode.Monitor;
      set => __pbn__powerMonitorMode = value;
    }
    private PowerMonitorMode? __pbn__powerMonitorMode;
    public bool ShouldSerializepowerMonitorMode() => __pbn__powerMonitorMode != null;
    public void ResetpowerMonitorMode() => __pbn__powerMonitorMode = null;

    [global::ProtoBuf.ProtoMember(69)]
    public bool autoPowerCycleUnresponsiveReader
    {
      get => __pbn__autoPowerCycleUnresponsiveReader ?? default;
      set => __pbn__autoPowerCycleUnresponsiveReader = value;
    }
    private bool? __pbn__autoPowerCycleUnresponsiveReader;
    public bool ShouldSerializeautoPowerCycleUnresponsiveReader() => __pbn__autoPowerCycleUnresponsiveReader != null;
    public void ResetautoPowerCycleUnresponsiveReader() => __pbn__autoPowerCycleUnresponsiveReader = null;

    [global::ProtoBuf.ProtoMember(70)]
    public uint hostReaderRestartInterval
    {
      get => __pbn__hostReaderRestartInterval ?? default;
      set => __pbn__hostReaderRestartInterval = value;
    }
    private uint? __pbn__hostReaderRestartInterval;
    public bool ShouldSerializehostReaderRestartInterval() => __pbn__hostReaderRestartInterval != null;
    public void ResethostReaderRestartInterval() => __pbn__hostReaderRestartInterval = null;

    /// <summary>
    /// Shares CardOutput and its OutputUnknown fallback with sensorOutput. The two are separate
    /// tags (29 and 71), so setting one leaves the other absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(71)]
    [global::System.ComponentModel.DefaultValue(CardOutput.OutputUnknown)]
    public CardOutput secondSensorOutput
    {
      get => __pbn__secondSensorOutput ?? CardOutput.OutputUnknown;
      set => __pbn__secondSensorOutput = value;
    }
    private CardOutput? __pbn__secondSensorOutput;
    public bool ShouldSerializesecondSensorOutput() => __pbn__secondSensorOutput != null;
    public void ResetsecondSensorOutput() => __pbn__secondSensorOutput = null;

    [global::ProtoBuf.ProtoMember(72)]
    public bool startupPowerHealthCheck
    {
      get => __pbn__startupPowerHealthCheck ?? default;
      set => __pbn__startupPowerHealthCheck = value;
    }
    private bool? __pbn__startupPowerHealthCheck;
    public bool ShouldSerializestartupPowerHealthCheck() => __pbn__startupPowerHealthCheck != null;
    public void ResetstartupPowerHealthCheck() => __pbn__startupPowerHealthCheck = null;

    [global::ProtoBuf.ProtoMember(73)]
    public uint hostReaderUartSpeed
    {
      get => __pbn__hostReaderUartSpeed ?? default;
      set => __pbn__hostReaderUartSpeed = value;
    }
    private uint? __pbn__hostReaderUartSpeed;
    public bool ShouldSerializehostReaderUartSpeed() => __pbn__hostReaderUartSpeed != null;
    public void ResethostReaderUartSpeed() => __pbn__hostReaderUartSpeed = null;

    [global::ProtoBuf.ProtoMember(74)]
    public KeypadConfig keypadConfig { get; set; }

    [global::ProtoBuf.ProtoMember(75)]
    public bool enableDesfireProgram
    {
      get => __pbn__enableDesfireProgram ?? default;
      set => __pbn__enableDesfireProgram = value;
    }
    private bool? __pbn__enableDesfireProgram;
    public bool ShouldSerializeenableDesfireProgram() => __pbn__enableDesfireProgram != null;
    public void ResetenableDesfireProgram() => __pbn__enableDesfireProgram = null;

    [global::ProtoBuf.ProtoMember(76)]
    public uint monitorTemperatureInterval
    {
      get => __pbn__monitorTemperatureInterval ?? default;
      set => __pbn__monitorTemperatureInterval = value;
    }
    private uint? __pbn__monitorTemperatureInterval;
    public bool ShouldSerializemonitorTemperatureInterval() => __pbn__monitorTemperatureInterval != null;
    public void ResetmonitorTemperatureInterval() => __pbn__monitorTemperatureInterval = null;

    /// <summary>
    /// Each CardSystemFormat in the list is written as its own tag-77 entry in list order, and
    /// reading adds entries in the order they arrive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(77)]
    public List<CardSystemFormat> cardSystemFormats { get; } = new List<CardSystemFormat>();

    [global::ProtoBuf.ProtoMember(78)]
    public CredentialOutputDescription credentialOutputDescription { get; set; }

    [global::ProtoBuf.ProtoMember(79)]
    public TamperConfig tamperConfig { get; set; }
    
    [global::ProtoBuf.ProtoMember(80)]
    public bool allowOnlyCredentialSystemFormats
    {
      get => __pbn__allowOnlyCredentialSystemFormats ?? default;
      set => __pbn__allowOnlyCredentialSystemFormats = value;
    }
    private bool? __pbn__allowOnlyCredentialSystemFormats;
    public bool ShouldSerializeallowOnlyCredentialSystemFormats() => __pbn__allowOnlyCredentialSystemFormats != null;
    public void ResetallowOnlyCredentialSystemFormats() => __pbn__allowOnlyCredentialSystemFormats = null;

    /// <summary>
    /// Absent reads as RelayState.StateUnknown through the fallback, so a caller that needs to know
    /// whether a relay state was actually sent must use ShouldSerializerelayDefaultState.
    /// </summary>
    [global::ProtoBuf.ProtoMember(83)]
    [global::System.ComponentModel.DefaultValue(RelayState.StateUnknown)]
    public RelayState relayDefaultState
    {
      get => __pbn__relayDefaultState ?? RelayState.StateUnknown;
      set => __pbn__relayDefaultState = value;
    }
    private RelayState? __pbn__relayDefaultState;
    public bool ShouldSerializerelayDefaultState() => __pbn__relayDefaultState != null;
    public void ResetrelayDefaultState() => __pbn__relayDefaultState = null;

    /// <summary>
    /// Items are of the type nested inside Desfire, the same type tag 40 carries as a single
    /// object. The two tags are independent, so filling this list leaves desfireConf untouched, and
    /// the reverse holds too.
    /// </summary>
    [global::ProtoBuf.ProtoMember(85, Name = @"desfireConf2")]
    public List<Desfire.DesfireApp> desfireConf2s { get; } = new List<Desfire.DesfireApp>();

    [global::ProtoBuf.ProtoMember(86)]
    public DesfireTransportKey desfireTransportKey { get; set; }

    [global::ProtoBuf.ProtoMember(87)]
    public JsonOutputConfig jsonOutputConfig { get; set; }
    
    [global::ProtoBuf.ProtoMember(88)]
    public bool enableJsonOutput
    {
      get => __pbn__enableJsonOutput ?? default;
      set => __pbn__enableJsonOutput = value;
    }
    private bool? __pbn__enableJsonOutput;
    public bool ShouldSerializeenableJsonOutput() => __pbn__enableJsonOutput != null;
    public void ResetenableJsonOutput() => __pbn__enableJsonOutput = null;
    
    /// <summary>
    /// Its type comes from the global App.Ble namespace rather than this one. It is still encoded
    /// as an ordinary nested message under tag 89, and null leaves it out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(89, Name = @"consoleLog")]
    public global::App.Ble.RoutingMessage consoleLog { get; set; }

    [global::ProtoBuf.ProtoMember(90)]
    public GlobalV2TransportKey globalV2TransportKey { get; set; }
    
    [global::ProtoBuf.ProtoMember(92)]
    public uint advertiserId
    {
      get => __pbn__advertiserId ?? default;
      set => __pbn__advertiserId = value;
    }
    private uint? __pbn__advertiserId;
    public bool ShouldSerializeadvertiserId() => __pbn__advertiserId != null;
    public void ResetadvertiserId() => __pbn__advertiserId = null;

    [global::ProtoBuf.ProtoMember(93, Name = @"authenticationConfig")]
    public global::App.Ble.AuthInfo authenticationConfig { get; set; }

    [global::ProtoBuf.ProtoMember(96, Name = @"hostReaderPollCardConfig")]
    public HostReaderPollCardConfig hostReaderPollCardConfig { get; set; }

    [global::ProtoBuf.ProtoMember(97, Name = @"uiEventConfig")]
    public UIEventConfig uiEventConfig { get; set; }

    [global::ProtoBuf.ProtoMember(98, Name = @"presentSensorConfig")]
    public PresentSensorConfig presentSensorConfig { get; set; }

    [global::ProtoBuf.ProtoMember(99, Name = @"fido")]
    public Fido Fido { get; set; }

    [global::ProtoBuf.ProtoMember(100, Name = @"telnetServerConfig")]
    public TelnetServerConfig telnetServerConfig { get; set; }

    [global::ProtoBuf.ProtoMember(101, Name = @"sensorInputConfig")]
    public SensorInputConfig sensorInputConfig { get; set; }

    [global::ProtoBuf.ProtoMember(102, Name = @"hceConfig")]
    public HceConfig hceConfig { get; set; }

    [global::ProtoBuf.ProtoMember(103, Name = @"timeZoneConfig")]
    public TimeZone timeZoneConfig { get; set; }

    /// <summary>
    /// The tags of this message the reader accepts, as it answers the config-capabilities request
    /// (ReaderManager.GetConfigSupportTags). No tag number for it is given anywhere in the code;
    /// 104 is the next one after the last declared.
    /// </summary>
    [global::ProtoBuf.ProtoMember(104, Name = @"configurationTags", IsPacked = true)]
    public List<uint> ConfigurationTags { get; } = new List<uint>();
    
    
    /// <summary>
    /// Enum of ouput types for card / host
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum CardOutput
    {
            
      /// <summary>
      /// No member of this enum is 0, so default(CardOutput) is an unnamed value, which is why the
      /// properties using it fall back to this member instead. As a varint, 65535 takes three bytes
      /// (0xFF 0xFF 0x03).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = @"OUTPUT_UNKNOWN")]
      OutputUnknown = 65535,
            
      [global::ProtoBuf.ProtoEnum(Name = @"RFID")]
      Rfid = 1,
            
      [global::ProtoBuf.ProtoEnum(Name = @"WIEGAND")]
      Wiegand = 2,
            
      [global::ProtoBuf.ProtoEnum(Name = @"OSDP")]
      Osdp = 3,
            
      [global::ProtoBuf.ProtoEnum(Name = @"F2F")]
      F2f = 4,
            
      [global::ProtoBuf.ProtoEnum(Name = @"FARPOINTE_CLOCK_AND_DATA")]
      FarpointeClockAndData = 5,
            
      [global::ProtoBuf.ProtoEnum(Name = @"HOST_ADDRESS")]
      HostAddress = 6,
            
      /// <summary>
      /// None is an ordinary value, 7, distinct from OutputUnknown. A field set to None is present
      /// and written, while OutputUnknown is also what an absent field reads as.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = @"NONE")]
      None = 7,
            
      [global::ProtoBuf.ProtoEnum(Name = @"USB_CDC_SERIAL")]
      UsbCdcSerial = 8,
            
      [global::ProtoBuf.ProtoEnum(Name = @"USB_KEYBOARD")]
      UsbKeyboard = 9,
            
      [global::ProtoBuf.ProtoEnum(Name = @"USB_OSDP")]
      UsbOsdp = 10,
            
      [global::ProtoBuf.ProtoEnum(Name = @"USB_CCID")]
      UsbCcid = 11,
            
      [global::ProtoBuf.ProtoEnum(Name = @"FIDO_CTAP2")]
      FidoCtap2 = 12,
            
      [global::ProtoBuf.ProtoEnum(Name = @"LOCAL_ACS")]
      LocalAcs = 13,

      // The names HIDRModuleSection gives the R-module's outputs (aliases, values kept).
      Wiegand26CardOutput = Wiegand,
      /// <summary>
      /// These aliases carry no ProtoEnum attribute and add no new values. F2fCardOutput is 4, so
      /// it is written and read exactly as F2f, and a value read back as 4 does not record which
      /// name was used.
      /// </summary>
      F2fCardOutput = F2f,
      /// <summary>
      /// AccessControlReader is 13, the same value as LocalAcs, so the two compare equal wherever
      /// either name is used.
      /// </summary>
      AccessControlReader = LocalAcs,
      /// <summary>
      /// Value 6 now has three names: HostAddress, Host and SecondMediaVideo. Enum.ToString and
      /// Enum.GetName on 6 may return any of them, so compare values rather than names; == on the
      /// values always matches.
      /// </summary>
      Host = HostAddress,

      // The second sensor outputs SensorParamPage writes: the video (stream) output is the host
      // output the HID R-module section offers and reads back for second media; the alert output
      // has no counterpart here (the next free value).
      SecondMediaVideo = HostAddress,
      /// <summary>
      /// A member added later must avoid 14, as well as 1 to 13 and 65535, or it becomes one more
      /// alias of an existing value.
      /// </summary>
      SecondMediaAlert = 14,
    }
             
  }
}
