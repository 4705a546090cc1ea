/*
 * Protobuf-net message contracts for Desfire application settings. The outer Desfire message holds
 * appId, several DesfireKey references, four Ocpsk slots, some optional flags and a nested
 * DesfireApp. DesfireApp in turn holds a list of DesfireKeyset pairs. Each optional scalar sits in
 * a nullable backing field, so a message can tell "never set" apart from "set to the default".
 * Protobuf-net writes such a field only when its ShouldSerialize method returns true. Every
 * message keeps unknown fields through IExtensible, and list members are getter-only and filled in
 * place during deserialization.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
  /// <summary>
  /// The number in each ProtoMember attribute is the wire tag. The tag, not the property name or
  /// its place in the source, identifies the field on the wire, so changing or reusing a tag makes
  /// older serialized data land in the wrong member.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class Desfire : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds fields read from the wire whose tags match no member here. Protobuf-net keeps them
    /// through GetExtensionObject, so serializing the object again writes them back instead of
    /// dropping them.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    /// <summary>
    /// Raw bytes with no length check. Null means absent, and an empty array still counts as set
    /// because ShouldSerializeappId tests only for null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1)]
    public byte[] appId
    {
      get => __pbn__appId;
      set => __pbn__appId = value;
    }
    /// <summary>
    /// Protobuf-net calls ShouldSerialize&lt;Name&gt; by convention to decide whether to write a
    /// field, so a null backing field leaves tag 1 out of the output entirely.
    /// </summary>
    public bool ShouldSerializeappId() => __pbn__appId != null;
    /// <summary>
    /// Clearing to null puts the member back in the unset state, after which it is no longer
    /// written.
    /// </summary>
    public void ResetappId() => __pbn__appId = null;
    private byte[] __pbn__appId;

    [global::ProtoBuf.ProtoMember(3, Name = @"appvk1")]
    public DesfireKey Appvk1 { get; set; }

    [global::ProtoBuf.ProtoMember(4, Name = @"appvk2")]
    public DesfireKey Appvk2 { get; set; }

    [global::ProtoBuf.ProtoMember(5, Name = @"appvk3")]
    public DesfireKey Appvk3 { get; set; }

    [global::ProtoBuf.ProtoMember(7)]
    public Ocpsk ocpsk { get; set; }

    [global::ProtoBuf.ProtoMember(8, Name = @"appvk4")]
    public DesfireKey Appvk4 { get; set; }

    [global::ProtoBuf.ProtoMember(9, Name = @"ocpsk2")]
    public Ocpsk Ocpsk2 { get; set; }

    [global::ProtoBuf.ProtoMember(10, Name = @"ocpsk3")]
    public Ocpsk Ocpsk3 { get; set; }

    [global::ProtoBuf.ProtoMember(11, Name = @"ocpsk4")]
    public Ocpsk Ocpsk4 { get; set; }

    [global::ProtoBuf.ProtoMember(12, Name = @"gmak")]
    public DesfireKey Gmak { get; set; }

    /// <summary>
    /// Unlike the bool of the same name in DesfireApp, this is a ZigZag int whose unset value reads
    /// as 1. A fresh Desfire therefore reports 1, while a fresh DesfireApp reports false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(1)]
    public int ev2SecureChannelOnly
    {
      // Reading an unset field yields 1 through the null-coalescing fallback, which matches the
      // DefaultValue attribute above. Reading 1 alone cannot show whether the value was sent;
      // ShouldSerializeev2SecureChannelOnly can.
      get => __pbn__ev2SecureChannelOnly ?? 1;
      set => __pbn__ev2SecureChannelOnly = value;
    }
    public bool ShouldSerializeev2SecureChannelOnly() => __pbn__ev2SecureChannelOnly != null;
    public void Resetev2SecureChannelOnly() => __pbn__ev2SecureChannelOnly = null;
    private int? __pbn__ev2SecureChannelOnly;

    [global::ProtoBuf.ProtoMember(14)]
    public byte[] systemId
    {
      get => __pbn__systemId;
      set => __pbn__systemId = value;
    }
    public bool ShouldSerializesystemId() => __pbn__systemId != null;
    public void ResetsystemId() => __pbn__systemId = null;
    private byte[] __pbn__systemId;

    [global::ProtoBuf.ProtoMember(15, Name = @"app2")]
    public DesfireApp App2 { get; set; }

    /// <summary>
    /// Getter-only repeated field: deserialization appends each tag-17 entry to this same list.
    /// Callers edit its contents rather than assign a new list, and when the field is absent the
    /// list is empty, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DesfireKeyUsage> _keyUsages = new global::System.Collections.Generic.List<DesfireKeyUsage>();
    [global::ProtoBuf.ProtoMember(17)]
    public global::System.Collections.Generic.List<DesfireKeyUsage> keyUsages => _keyUsages;

    /// <summary>
    /// Declared after tag 17 but tagged 16. Protobuf-net orders fields by tag, so the order in the
    /// source has no effect on the encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16)]
    public bool checkForLeafPriority
    {
      get => __pbn__checkForLeafPriority.GetValueOrDefault();
      set => __pbn__checkForLeafPriority = value;
    }
    public bool ShouldSerializecheckForLeafPriority() => __pbn__checkForLeafPriority != null;
    public void ResetcheckForLeafPriority() => __pbn__checkForLeafPriority = null;
    private bool? __pbn__checkForLeafPriority;

    /// <summary>
    /// Plain varint without ZigZag, so a negative id such as -1 takes ten bytes on the wire,
    /// whereas a ZigZag member writes -1 as the one-byte value 1. An unset id reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18)]
    public long credentialSystemId
    {
      get => __pbn__credentialSystemId.GetValueOrDefault();
      set => __pbn__credentialSystemId = value;
    }
    public bool ShouldSerializecredentialSystemId() => __pbn__credentialSystemId != null;
    public void ResetcredentialSystemId() => __pbn__credentialSystemId = null;
    private long? __pbn__credentialSystemId;

    /// <summary>
    /// This byte array and the one at tag 21 follow the same rule as appId: null means absent, and
    /// any non-null array is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20)]
    public byte[] diversificationDataHce
    {
      get => __pbn__diversificationDataHce;
      set => __pbn__diversificationDataHce = value;
    }
    public bool ShouldSerializediversificationDataHce() => __pbn__diversificationDataHce != null;
    public void ResetdiversificationDataHce() => __pbn__diversificationDataHce = null;
    private byte[] __pbn__diversificationDataHce;

    [global::ProtoBuf.ProtoMember(21)]
    public byte[] diversificationDataAppleAccess
    {
      get => __pbn__diversificationDataAppleAccess;
      set => __pbn__diversificationDataAppleAccess = value;
    }
    public bool ShouldSerializediversificationDataAppleAccess() => __pbn__diversificationDataAppleAccess != null;
    public void ResetdiversificationDataAppleAccess() => __pbn__diversificationDataAppleAccess = null;
    private byte[] __pbn__diversificationDataAppleAccess;

    /// <summary>
    /// Serialized under the message name OCPSK. It carries only a ZigZag signingKeySamId at tag 2,
    /// and each of the four Ocpsk slots in Desfire (tags 7, 9, 10, 11) holds its own instance or
    /// null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OCPSK")]
    public class Ocpsk : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

      /// <summary>
      /// ZigZag maps signed values to unsigned ones before varint encoding (0→0, -1→1, 1→2, -2→3),
      /// so small negative ids stay one byte long. An unset id reads as 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int signingKeySamId
      {
        get => __pbn__signingKeySamId.GetValueOrDefault();
        set => __pbn__signingKeySamId = value;
      }
      public bool ShouldSerializesigningKeySamId() => __pbn__signingKeySamId != null;
      public void ResetsigningKeySamId() => __pbn__signingKeySamId = null;
      private int? __pbn__signingKeySamId;
    }

    /// <summary>
    /// Refers to a key by samKeyId, keyNum and diversification algorithm and holds no key bytes
    /// itself. The same type fills the Appvk1–4 and Gmak slots as well as DesfireKeyset and
    /// DesfireAppAdminConfig.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class DesfireKey : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

      [global::ProtoBuf.ProtoMember(5, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int samKeyId
      {
        get => __pbn__samKeyId.GetValueOrDefault();
        set => __pbn__samKeyId = value;
      }
      public bool ShouldSerializesamKeyId() => __pbn__samKeyId != null;
      public void ResetsamKeyId() => __pbn__samKeyId = null;
      private int? __pbn__samKeyId;

      [global::ProtoBuf.ProtoMember(6, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      [global::System.ComponentModel.DefaultValue(1)]
      public int keyNum
      {
        // An unset keyNum reads as 1, so reading 1 does not show whether the number was given;
        // ShouldSerializekeyNum does.
        get => __pbn__keyNum ?? 1;
        set => __pbn__keyNum = value;
      }
      public bool ShouldSerializekeyNum() => __pbn__keyNum != null;
      public void ResetkeyNum() => __pbn__keyNum = null;
      private int? __pbn__keyNum;

      [global::ProtoBuf.ProtoMember(7)]
      [global::System.ComponentModel.DefaultValue(DesfireKeyDiverAlg.AlgUnknown)]
      public DesfireKeyDiverAlg keyDiverAlg
      {
        // An unset value reads as AlgUnknown, which is the enum's zero value.
        get => __pbn__keyDiverAlg ?? DesfireKeyDiverAlg.AlgUnknown;
        set => __pbn__keyDiverAlg = value;
      }
      public bool ShouldSerializekeyDiverAlg() => __pbn__keyDiverAlg != null;
      public void ResetkeyDiverAlg() => __pbn__keyDiverAlg = null;
      private DesfireKeyDiverAlg? __pbn__keyDiverAlg;

      /// <summary>
      /// Wire values 0 to 3. An explicit 0 reads the same as unset, so only
      /// ShouldSerializekeyDiverAlg tells the two apart.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name = @"DesfireKeyDiverAlg")]
      public enum DesfireKeyDiverAlg
      {

        [global::ProtoBuf.ProtoEnum(Name = @"ALG_UNKNOWN")]
        AlgUnknown = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"NONE")]
        None = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"AN10922")]
        An10922 = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"AN10957")]
        An10957 = 3,
      }

      /// <summary>
      /// Key types 0 to 4, with KeyTypeUnknown as the zero value.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name = @"DesfireKeyType")]
      public enum DesfireKeyType
      {

        [global::ProtoBuf.ProtoEnum(Name = @"KEY_TYPE_UNKNOWN")]
        KeyTypeUnknown = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"AES")]
        Aes = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"TDES")]
        Tdes = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"TWO_KEY_TDES")]
        TwoKeyTdes = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"THREE_KEY_TDES")]
        ThreeKeyTdes = 4,
      }
    }

    /// <summary>
    /// Groups an application master key reference with two flags. Both flags read false when unset,
    /// and only their ShouldSerialize methods show whether false was actually sent.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class DesfireAppAdminConfig : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

      [global::ProtoBuf.ProtoMember(1)]
      public DesfireKey appMk { get; set; }

      [global::ProtoBuf.ProtoMember(2)]
      public bool resetFileOptionBits
      {
        get => __pbn__resetFileOptionBits.GetValueOrDefault();
        set => __pbn__resetFileOptionBits = value;
      }
      public bool ShouldSerializeresetFileOptionBits() => __pbn__resetFileOptionBits != null;
      public void ResetresetFileOptionBits() => __pbn__resetFileOptionBits = null;
      private bool? __pbn__resetFileOptionBits;

      [global::ProtoBuf.ProtoMember(3)]
      public bool enableAdminOption
      {
        get => __pbn__enableAdminOption.GetValueOrDefault();
        set => __pbn__enableAdminOption = value;
      }
      public bool ShouldSerializeenableAdminOption() => __pbn__enableAdminOption != null;
      public void ResetenableAdminOption() => __pbn__enableAdminOption = null;
      private bool? __pbn__enableAdminOption;
    }

    /// <summary>
    /// Pairs a verification key with an authentication key. Either one is null when its tag is
    /// absent, so readers of DesfireApp.Keys have to check each.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class DesfireKeyset : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

      [global::ProtoBuf.ProtoMember(1)]
      public DesfireKey verificationKey { get; set; }

      [global::ProtoBuf.ProtoMember(2)]
      public DesfireKey authKey { get; set; }
    }

    /// <summary>
    /// Nested application description held by Desfire.App2. It repeats appId, gmak,
    /// ev2SecureChannelOnly, checkForLeafPriority and credentialSystemId under its own tags (3, 4,
    /// 5, 7, 8), so the same setting can carry different values in the two messages.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class DesfireApp : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

      /// <summary>
      /// Entries keep the order they had on the wire. The list is created with the object, so it is
      /// never null, only empty.
      /// </summary>
      private readonly global::System.Collections.Generic.List<DesfireKeyset> _keys = new global::System.Collections.Generic.List<DesfireKeyset>();
      [global::ProtoBuf.ProtoMember(1, Name = @"keys")]
      public global::System.Collections.Generic.List<DesfireKeyset> Keys => _keys;

      [global::ProtoBuf.ProtoMember(2)]
      public bool allKeyDiversified
      {
        get => __pbn__allKeyDiversified.GetValueOrDefault();
        set => __pbn__allKeyDiversified = value;
      }
      public bool ShouldSerializeallKeyDiversified() => __pbn__allKeyDiversified != null;
      public void ResetallKeyDiversified() => __pbn__allKeyDiversified = null;
      private bool? __pbn__allKeyDiversified;

      [global::ProtoBuf.ProtoMember(3)]
      public byte[] appId
      {
        get => __pbn__appId;
        set => __pbn__appId = value;
      }
      public bool ShouldSerializeappId() => __pbn__appId != null;
      public void ResetappId() => __pbn__appId = null;
      private byte[] __pbn__appId;

      [global::ProtoBuf.ProtoMember(4, Name = @"gmak")]
      public DesfireKey Gmak { get; set; }

      [global::ProtoBuf.ProtoMember(5)]
      public bool ev2SecureChannelOnly
      {
        get => __pbn__ev2SecureChannelOnly.GetValueOrDefault();
        set => __pbn__ev2SecureChannelOnly = value;
      }
      public bool ShouldSerializeev2SecureChannelOnly() => __pbn__ev2SecureChannelOnly != null;
      public void Resetev2SecureChannelOnly() => __pbn__ev2SecureChannelOnly = null;
      private bool? __pbn__ev2SecureChannelOnly;

      [global::ProtoBuf.ProtoMember(7)]
      public bool checkForLeafPriority
      {
        get => __pbn__checkForLeafPriority.GetValueOrDefault();
        set => __pbn__checkForLeafPriority = value;
      }
      public bool ShouldSerializecheckForLeafPriority() => __pbn__checkForLeafPriority != null;
      public void ResetcheckForLeafPriority() => __pbn__checkForLeafPriority = null;
      private bool? __pbn__checkForLeafPriority;

      [global::ProtoBuf.ProtoMember(8)]
      public long credentialSystemId
      {
        get => __pbn__credentialSystemId.GetValueOrDefault();
        set => __pbn__credentialSystemId = value;
      }
      public bool ShouldSerializecredentialSystemId() => __pbn__credentialSystemId != null;
      public void ResetcredentialSystemId() => __pbn__credentialSystemId = null;
      private long? __pbn__credentialSystemId;
    }

    /// <summary>
    /// Values stored in Desfire.keyUsages. Zero is DesfireKeyUsageUNKNOWN, so a default-initialized
    /// value reads as that member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"DesfireKeyUsage")]
    public enum DesfireKeyUsage
    {

      [global::ProtoBuf.ProtoEnum(Name = @"DesfireKeyUsage_UNKNOWN")]
      DesfireKeyUsageUNKNOWN = 0,

      [global::ProtoBuf.ProtoEnum(Name = @"CARD")]
      Card = 1,

      [global::ProtoBuf.ProtoEnum(Name = @"HCE")]
      Hce = 2,

      [global::ProtoBuf.ProtoEnum(Name = @"APPLE_ACCESS")]
      AppleAccess = 3,
    }
  }
}
