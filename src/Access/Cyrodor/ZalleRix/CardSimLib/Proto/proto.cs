/*
 * Declares protobuf-net data contracts that the library reads from and writes to the protobuf
 * binary format; they hold values only, with no logic beyond tracking whether each field is
 * present. Most scalar and byte-array members keep a nullable or reference backing field. Each
 * exposes a getter that substitutes a default when the field is unset, plus ShouldSerializeX and
 * ResetX methods that protobuf-net finds by name to decide whether to write the field. Nested
 * messages are plain references, and repeated members are readonly lists that deserialization
 * fills in place. Every class implements IExtensible and keeps fields it does not recognise in a
 * per-instance extension object, so they survive a read-then-write round trip.
 */
namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
  /// <summary>
  /// Message with tags 1 to 3: two byte strings around a repeated OutputData sequence. The three
  /// enums nested at the end are the value sets that OutputData's fields use.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CredentialOutputDescription")]
  public class CredentialOutputDescription : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means the field is unset. An empty array is not null, so it counts as present.
    /// </summary>
    private byte[] __pbn__delimiterChars;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"delimiterChars", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] delimiterChars
    {
      get { return __pbn__delimiterChars; }
      set { __pbn__delimiterChars = value; }
    }
    /// <summary>
    /// When this returns false, protobuf-net writes nothing for tag 1. Null therefore writes no
    /// bytes, while new byte[0] writes the tag followed by a zero length.
    /// </summary>
    public bool ShouldSerializedelimiterChars() => __pbn__delimiterChars != null;
    /// <summary>
    /// Returns the field to unset, so the next write omits it and ShouldSerializedelimiterChars
    /// reports false.
    /// </summary>
    public void ResetdelimiterChars() => __pbn__delimiterChars = null;

    /// <summary>
    /// Created with the instance and never replaced; the property is get-only, so protobuf-net adds
    /// decoded items into this same list. Each element is written as its own tag-2 entry in list
    /// order, and an empty list writes nothing. Reading into an instance that already holds entries
    /// appends to them rather than clearing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CredentialOutputDescription.OutputData> _Outputs = new global::System.Collections.Generic.List<CredentialOutputDescription.OutputData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"outputs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CredentialOutputDescription.OutputData> Outputs => _Outputs;

    /// <summary>
    /// Tag 3 follows the same null-versus-empty rule as tag 1.
    /// </summary>
    private byte[] __pbn__endChars;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endChars", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] endChars
    {
      get { return __pbn__endChars; }
      set { __pbn__endChars = value; }
    }
    public bool ShouldSerializeendChars() => __pbn__endChars != null;
    public void ResetendChars() => __pbn__endChars = null;

      /// <summary>
      /// Holds unrecognised fields met while reading; it stays null until something asks for it
      /// with createIfMissing set.
      /// </summary>
      private global::ProtoBuf.IExtension __pbn__extensionData;
      /// <summary>
      /// Explicit interface member, so it is reachable only through an IExtensible reference.
      /// Passing the field by ref lets the helper create the extension object and store it back on
      /// first demand.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    /// <summary>
    /// One entry of the outputs list: what kind of value to emit (Type), optional byte strings
    /// marking its start and end, alignment, digit format and a digit count, under tags 1 to 6.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"OutputData")]
    public class OutputData : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Nullable so that unset can be told apart from any enum value, including UNKNOWN.
      /// </summary>
      private CredentialOutputDescription.DataType? __pbn__Type;
      /// <summary>
      /// TwosComplement writes the enum's numeric value as a varint. DataTypeFACILITY (1) takes one
      /// byte, while DataTypeUNKNOWN (65535 = 0xFFFF, 16 bits at 7 bits per byte) takes three.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(CredentialOutputDescription.DataType.DataTypeUNKNOWN)]
      public CredentialOutputDescription.DataType Type
      {
        // When unset, the getter reports UNKNOWN, so it cannot distinguish unset from an explicit
        // UNKNOWN. Call ShouldSerializeType for that.
        get { return __pbn__Type ?? CredentialOutputDescription.DataType.DataTypeUNKNOWN; }
        set { __pbn__Type = value; }
      }
      public bool ShouldSerializeType() => __pbn__Type != null;
      public void ResetType() => __pbn__Type = null;

      /// <summary>
      /// Tag 2, a byte string; null leaves it out and an empty array is still written.
      /// </summary>
      private byte[] __pbn__startIndicatorChars;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"startIndicatorChars", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] startIndicatorChars
      {
        get { return __pbn__startIndicatorChars; }
        set { __pbn__startIndicatorChars = value; }
      }
      public bool ShouldSerializestartIndicatorChars() => __pbn__startIndicatorChars != null;
      public void ResetstartIndicatorChars() => __pbn__startIndicatorChars = null;

      /// <summary>
      /// Tag 3, with the same null-versus-empty rule as tag 2.
      /// </summary>
      private byte[] __pbn__endIndicatorChars;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endIndicatorChars", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] endIndicatorChars
      {
        get { return __pbn__endIndicatorChars; }
        set { __pbn__endIndicatorChars = value; }
      }
      public bool ShouldSerializeendIndicatorChars() => __pbn__endIndicatorChars != null;
      public void ResetendIndicatorChars() => __pbn__endIndicatorChars = null;

      /// <summary>
      /// Same pattern as Type: unset reads back as DataAlignUNKNOWN (65535), not as 0.
      /// </summary>
      private CredentialOutputDescription.DataAlign? __pbn__Align;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"align", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(CredentialOutputDescription.DataAlign.DataAlignUNKNOWN)]
      public CredentialOutputDescription.DataAlign Align
      {
        get { return __pbn__Align ?? CredentialOutputDescription.DataAlign.DataAlignUNKNOWN; }
        set { __pbn__Align = value; }
      }
      public bool ShouldSerializeAlign() => __pbn__Align != null;
      public void ResetAlign() => __pbn__Align = null;

      /// <summary>
      /// Tag 5. The property is named in lower case, so its helpers are ShouldSerializedigitFormat
      /// and ResetdigitFormat; renaming the property without renaming them breaks the name match.
      /// </summary>
      private CredentialOutputDescription.DigitFormat? __pbn__digitFormat;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"digitFormat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(CredentialOutputDescription.DigitFormat.DigitFormatUNKNOWN)]
      public CredentialOutputDescription.DigitFormat digitFormat
      {
        get { return __pbn__digitFormat ?? CredentialOutputDescription.DigitFormat.DigitFormatUNKNOWN; }
        set { __pbn__digitFormat = value; }
      }
      public bool ShouldSerializedigitFormat() => __pbn__digitFormat != null;
      public void ResetdigitFormat() => __pbn__digitFormat = null;

      /// <summary>
      /// Tag 6, an unsigned varint: 12 encodes in one byte and 300 in two.
      /// </summary>
      private uint? __pbn__digitNumber;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"digitNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint digitNumber
      {
        // Unset reads as 0. Only ShouldSerializedigitNumber can tell that from an explicitly
        // stored 0.
        get { return __pbn__digitNumber ?? default(uint); }
        set { __pbn__digitNumber = value; }
      }
      public bool ShouldSerializedigitNumber() => __pbn__digitNumber != null;
      public void ResetdigitNumber() => __pbn__digitNumber = null;

        /// <summary>
        /// Each nested message class has its own extension store, independent of the outer one.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// No member has the value 0, so default(DataAlign) matches no named member. The getters fall
    /// back to DataAlignUNKNOWN (65535) instead.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DataAlign")]
    public enum DataAlign
    {
      /// <summary>
      /// The ProtoEnum Name is the schema-side spelling with underscores. The binary form carries
      /// only the number, so renaming a C# member leaves encoded data readable, but changing a
      /// number does not.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"DataAlign_UNKNOWN")]
      DataAlignUNKNOWN = 65535,
      [global::ProtoBuf.ProtoEnum(Name=@"DataAlign_LEFT")]
      DataAlignLEFT = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"DataAlign_RIGHT")]
      DataAlignRIGHT = 2,
    }

    /// <summary>
    /// Value set for OutputData.Type, with five named kinds numbered 1 to 5 plus UNKNOWN at 65535.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DataType")]
    public enum DataType
    {
      [global::ProtoBuf.ProtoEnum(Name=@"DataType_UNKNOWN")]
      DataTypeUNKNOWN = 65535,
      [global::ProtoBuf.ProtoEnum(Name=@"DataType_FACILITY")]
      DataTypeFACILITY = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"DataType_CREDENTIAL_NUMBER")]
      DataTypeCREDENTIALNUMBER = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"DataType_CREDENTIAL_TYPE")]
      DataTypeCREDENTIALTYPE = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"DataType_CREDENTIAL_DATA")]
      DataTypeCREDENTIALDATA = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"DataType_BIT_LENGTH")]
      DataTypeBITLENGTH = 5,
    }

    /// <summary>
    /// Value set for OutputData.digitFormat, numbered 1 to 4 plus UNKNOWN at 65535.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DigitFormat")]
    public enum DigitFormat
    {
      [global::ProtoBuf.ProtoEnum(Name=@"DigitFormat_UNKNOWN")]
      DigitFormatUNKNOWN = 65535,
      [global::ProtoBuf.ProtoEnum(Name=@"DigitFormat_BINARY")]
      DigitFormatBINARY = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"DigitFormat_DECIMAL")]
      DigitFormatDECIMAL = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"DigitFormat_HEXADECIMAL")]
      DigitFormatHEXADECIMAL = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"DigitFormat_WIEGAND")]
      DigitFormatWIEGAND = 4,
    }

  }

  /// <summary>
  /// Message with tags 1 to 5: a bit length, two DataMask sub-messages, a facility number and a raw
  /// byte mask.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CardSystemFormat")]
  public class CardSystemFormat : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag 1, an unsigned varint that reads as 0 when unset.
    /// </summary>
    private uint? __pbn__bitLen;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bitLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bitLen
    {
      get { return __pbn__bitLen ?? default(uint); }
      set { __pbn__bitLen = value; }
    }
    public bool ShouldSerializebitLen() => __pbn__bitLen != null;
    public void ResetbitLen() => __pbn__bitLen = null;

    /// <summary>
    /// Sub-message held by reference with no presence helpers, so leaving it null is how it stays
    /// unset. A non-null instance is written as a nested length-delimited message even if none of
    /// its own fields are set, which takes two bytes: the tag and a zero length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"facilityMask", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CardSystemFormat.DataMask facilityMask { get; set; }

    /// <summary>
    /// Tag 3, with the same shape and null rule as facilityMask.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cardNumberMask", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CardSystemFormat.DataMask cardNumberMask { get; set; }

    /// <summary>
    /// Unsigned 64-bit varint: 1000 takes two bytes, and values at or above 2^63 take ten.
    /// </summary>
    private ulong? __pbn__facilityNumber;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"facilityNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong facilityNumber
    {
      get { return __pbn__facilityNumber ?? default(ulong); }
      set { __pbn__facilityNumber = value; }
    }
    public bool ShouldSerializefacilityNumber() => __pbn__facilityNumber != null;
    public void ResetfacilityNumber() => __pbn__facilityNumber = null;

    /// <summary>
    /// A bare byte string, unlike the DataMask messages at tags 2 and 3, which pair their bytes
    /// with a DataMaskType.
    /// </summary>
    private byte[] __pbn__credentialTypeMask;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"credentialTypeMask", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] credentialTypeMask
    {
      get { return __pbn__credentialTypeMask; }
      set { __pbn__credentialTypeMask = value; }
    }
    public bool ShouldSerializecredentialTypeMask() => __pbn__credentialTypeMask != null;
    public void ResetcredentialTypeMask() => __pbn__credentialTypeMask = null;

      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    /// <summary>
    /// Pairs a mask kind with the raw mask bytes; it is used by facilityMask and cardNumberMask.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DataMask")]
    public class DataMask : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Unset reads back as DataMaskTypeUNKNOWN (65535).
      /// </summary>
      private CardSystemFormat.DataMaskType? __pbn__Type;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(CardSystemFormat.DataMaskType.DataMaskTypeUNKNOWN)]
      public CardSystemFormat.DataMaskType Type
      {
        get { return __pbn__Type ?? CardSystemFormat.DataMaskType.DataMaskTypeUNKNOWN; }
        set { __pbn__Type = value; }
      }
      public bool ShouldSerializeType() => __pbn__Type != null;
      public void ResetType() => __pbn__Type = null;

      /// <summary>
      /// Null leaves tag 2 out; an empty array is written as a zero-length field.
      /// </summary>
      private byte[] __pbn__Mask;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mask", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] Mask
      {
        get { return __pbn__Mask; }
        set { __pbn__Mask = value; }
      }
      public bool ShouldSerializeMask() => __pbn__Mask != null;
      public void ResetMask() => __pbn__Mask = null;

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Value set for DataMask.Type: two named kinds plus UNKNOWN at 65535, with no member at 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DataMaskType")]
    public enum DataMaskType
    {
      [global::ProtoBuf.ProtoEnum(Name=@"DataMaskType_UNKNOWN")]
      DataMaskTypeUNKNOWN = 65535,
      [global::ProtoBuf.ProtoEnum(Name=@"DataMaskType_BINARY")]
      DataMaskTypeBINARY = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"DataMaskType_DECIMAL")]
      DataMaskTypeDECIMAL = 2,
    }

  }

  /// <summary>
  /// Wraps one sub-message; a null normalPosition means tag 1 is absent.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"TamperConfig")]
  public class TamperConfig : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"normalPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TamperConfig.TamperPosition normalPosition { get; set; }

      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    /// <summary>
    /// Three signed coordinates under tags 1 to 3, each of which reads as 0 when unset.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"TamperPosition")]
    public class TamperPosition : global::ProtoBuf.IExtensible
    {
      private int? __pbn__X;
      /// <summary>
      /// ZigZag (sint32) maps 0→0, -1→1, 1→2 and -2→3 before varint encoding, so small negative
      /// values stay one byte. TwosComplement would spend ten bytes on any negative int.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int X
      {
        // Returns 0 when unset; ShouldSerializeX tells unset from a stored 0.
        get { return __pbn__X ?? default(int); }
        set { __pbn__X = value; }
      }
      public bool ShouldSerializeX() => __pbn__X != null;
      public void ResetX() => __pbn__X = null;

      private int? __pbn__Y;
      /// <summary>
      /// Y and Z use the same ZigZag encoding as X; switching any one of them to another DataFormat
      /// changes how stored values decode.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int Y
      {
        get { return __pbn__Y ?? default(int); }
        set { __pbn__Y = value; }
      }
      public bool ShouldSerializeY() => __pbn__Y != null;
      public void ResetY() => __pbn__Y = null;

      private int? __pbn__Z;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int Z
      {
        get { return __pbn__Z ?? default(int); }
        set { __pbn__Z = value; }
      }
      public bool ShouldSerializeZ() => __pbn__Z != null;
      public void ResetZ() => __pbn__Z = null;

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

  }

  /// <summary>
  /// Two unsigned varint fields, each reading as 0 when unset.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"LfConfig")]
  public class LfConfig : global::ProtoBuf.IExtensible
  {
    private uint? __pbn__lfGainMap;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lfGainMap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lfGainMap
    {
      get { return __pbn__lfGainMap ?? default(uint); }
      set { __pbn__lfGainMap = value; }
    }
    public bool ShouldSerializelfGainMap() => __pbn__lfGainMap != null;
    public void ResetlfGainMap() => __pbn__lfGainMap = null;

    /// <summary>
    /// The C# property is Debug, while the schema-side name is "debug"; protobuf-net matches the
    /// helpers on the property name.
    /// </summary>
    private uint? __pbn__Debug;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"debug", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Debug
    {
      get { return __pbn__Debug ?? default(uint); }
      set { __pbn__Debug = value; }
    }
    public bool ShouldSerializeDebug() => __pbn__Debug != null;
    public void ResetDebug() => __pbn__Debug = null;

      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Holds a repeated Tci list under tag 1 and a bool under tag 2.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"AppleAccess")]
  public class AppleAccess : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The backing field is _tcis and the wire name is "tcis", but the property is Tces. Readonly
    /// and get-only, so decoding adds into this list and appends to any existing entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppleAccess.Tci> _tcis = new global::System.Collections.Generic.List<AppleAccess.Tci>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tcis", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppleAccess.Tci> Tces => _tcis;

    private bool? __pbn__userAuthRequested;
    /// <summary>
    /// A bool written as a varint takes one byte, either 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userAuthRequested", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public bool userAuthRequested
    {
      // Unset reads as false; ShouldSerializeuserAuthRequested reports whether false was actually
      // stored.
      get { return __pbn__userAuthRequested ?? default(bool); }
      set { __pbn__userAuthRequested = value; }
    }
    public bool ShouldSerializeuserAuthRequested() => __pbn__userAuthRequested != null;
    public void ResetuserAuthRequested() => __pbn__userAuthRequested = null;

      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    /// <summary>
    /// Wraps a single byte string, so each list entry can independently be unset (null) or present
    /// but empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Tci")]
    public class Tci : global::ProtoBuf.IExtensible
    {
      private byte[] __pbn__Value;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] Value
      {
        get { return __pbn__Value; }
        set { __pbn__Value = value; }
      }
      public bool ShouldSerializeValue() => __pbn__Value != null;
      public void ResetValue() => __pbn__Value = null;

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

  }

  /// <summary>
  /// One signed id under tag 1; unset reads as 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PelririoSamKey")]
  public class PelririoSamKey : global::ProtoBuf.IExtensible
  {
    private int? __pbn__samKeyId;
    /// <summary>
    /// ZigZag keeps small negative ids short: -1 encodes as the single byte 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"samKeyId", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int samKeyId
    {
      get { return __pbn__samKeyId ?? default(int); }
      set { __pbn__samKeyId = value; }
    }
    public bool ShouldSerializesamKeyId() => __pbn__samKeyId != null;
    public void ResetsamKeyId() => __pbn__samKeyId = null;

      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Holds a single optional sub-message reference.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"JsonOutputConfig")]
  public class JsonOutputConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// References a key by its PelririoSamKey message. A null value omits the field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"signKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PelririoSamKey signKey { get; set; }

      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Mixes encodings: keyPressTime is an unsigned varint, while keyReleaseTime is a ZigZag signed
  /// value. Changing either DataFormat changes meaning. For example, keyReleaseTime 5 is written as
  /// 10 under ZigZag, and would be read back as 10 if the attribute were switched to
  /// TwosComplement.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"KeyboardConfiguration")]
  public class KeyboardConfiguration : global::ProtoBuf.IExtensible
  {
    private uint? __pbn__keyPressTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"keyPressTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint keyPressTime
    {
      get { return __pbn__keyPressTime ?? default(uint); }
      set { __pbn__keyPressTime = value; }
    }
    public bool ShouldSerializekeyPressTime() => __pbn__keyPressTime != null;
    public void ResetkeyPressTime() => __pbn__keyPressTime = null;

    /// <summary>
    /// Signed, so a negative value is representable here and costs few bytes: -3 encodes as 5.
    /// </summary>
    private int? __pbn__keyReleaseTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"keyReleaseTime", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int keyReleaseTime
    {
      get { return __pbn__keyReleaseTime ?? default(int); }
      set { __pbn__keyReleaseTime = value; }
    }
    public bool ShouldSerializekeyReleaseTime() => __pbn__keyReleaseTime != null;
    public void ResetkeyReleaseTime() => __pbn__keyReleaseTime = null;

      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Three unsigned varint intervals under tags 1 to 3, each reading as 0 when unset. Use the
  /// ShouldSerialize helpers to tell unset from 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"HostReaderPollCardConfig")]
  public class HostReaderPollCardConfig : global::ProtoBuf.IExtensible
  {
    private uint? __pbn__hfPollIntervalMs;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hfPollIntervalMs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hfPollIntervalMs
    {
      get { return __pbn__hfPollIntervalMs ?? default(uint); }
      set { __pbn__hfPollIntervalMs = value; }
    }
    public bool ShouldSerializehfPollIntervalMs() => __pbn__hfPollIntervalMs != null;
    public void ResethfPollIntervalMs() => __pbn__hfPollIntervalMs = null;

    private uint? __pbn__lfPollIntervalMs;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lfPollIntervalMs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lfPollIntervalMs
    {
      get { return __pbn__lfPollIntervalMs ?? default(uint); }
      set { __pbn__lfPollIntervalMs = value; }
    }
    public bool ShouldSerializelfPollIntervalMs() => __pbn__lfPollIntervalMs != null;
    public void ResetlfPollIntervalMs() => __pbn__lfPollIntervalMs = null;

    private uint? __pbn__mediaPollIntervalMs;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mediaPollIntervalMs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mediaPollIntervalMs
    {
      get { return __pbn__mediaPollIntervalMs ?? default(uint); }
      set { __pbn__mediaPollIntervalMs = value; }
    }
    public bool ShouldSerializemediaPollIntervalMs() => __pbn__mediaPollIntervalMs != null;
    public void ResetmediaPollIntervalMs() => __pbn__mediaPollIntervalMs = null;

      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Message with tags 1 to 8 and 14, combining byte strings, two ZigZag key ids, a repeated keyset
  /// list and a single key sub-message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Fido")]
  public class Fido : global::ProtoBuf.IExtensible
  {
    private byte[] __pbn__appId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"appId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] appId
    {
      get { return __pbn__appId; }
      set { __pbn__appId = value; }
    }
    public bool ShouldSerializeappId() => __pbn__appId != null;
    public void ResetappId() => __pbn__appId = null;

    /// <summary>
    /// Tag 2 is repeated; each element is written as its own entry in list order, and decoding
    /// appends into this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Desfire.DesfireKeyset> _desfireAccessKeys = new global::System.Collections.Generic.List<Desfire.DesfireKeyset>();
    [global::ProtoBuf.ProtoMember(2, Name=@"desfireAccessKeys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Desfire.DesfireKeyset> desfireAccessKeys => _desfireAccessKeys;

    /// <summary>
    /// ZigZag int that reads as 0 when unset, so a genuine id of 0 is recognisable only through
    /// ShouldSerializefidoAttestationSamKeyId.
    /// </summary>
    private int? __pbn__fidoAttestationSamKeyId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fidoAttestationSamKeyId", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int fidoAttestationSamKeyId
    {
      get { return __pbn__fidoAttestationSamKeyId ?? default(int); }
      set { __pbn__fidoAttestationSamKeyId = value; }
    }
    public bool ShouldSerializefidoAttestationSamKeyId() => __pbn__fidoAttestationSamKeyId != null;
    public void ResetfidoAttestationSamKeyId() => __pbn__fidoAttestationSamKeyId = null;

    /// <summary>
    /// Tag 4, a byte string; null omits it and an empty array is written with length 0.
    /// </summary>
    private byte[] __pbn__fidoAttestationCert;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fidoAttestationCert", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] fidoAttestationCert
    {
      get { return __pbn__fidoAttestationCert; }
      set { __pbn__fidoAttestationCert = value; }
    }
    public bool ShouldSerializefidoAttestationCert() => __pbn__fidoAttestationCert != null;
    public void ResetfidoAttestationCert() => __pbn__fidoAttestationCert = null;

    /// <summary>
    /// Tag 5, encoded the same way as tag 3.
    /// </summary>
    private int? __pbn__fidoEncryptionSamKeyId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fidoEncryptionSamKeyId", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int fidoEncryptionSamKeyId
    {
      get { return __pbn__fidoEncryptionSamKeyId ?? default(int); }
      set { __pbn__fidoEncryptionSamKeyId = value; }
    }
    public bool ShouldSerializefidoEncryptionSamKeyId() => __pbn__fidoEncryptionSamKeyId != null;
    public void ResetfidoEncryptionSamKeyId() => __pbn__fidoEncryptionSamKeyId = null;

    /// <summary>
    /// Uses a plain backing field with no ShouldSerialize or Reset pair, so presence is simply
    /// whether it is null.
    /// </summary>
    private Desfire.DesfireKey __gmak;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gmak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Desfire.DesfireKey Gmak
    {
      get { return __gmak; }
      set { __gmak = value; }
    }

    /// <summary>
    /// Signed 64-bit using TwosComplement rather than ZigZag, so any negative value costs ten
    /// bytes; -1 is written as ten bytes.
    /// </summary>
    private long? __pbn__credentialSystemId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"credentialSystemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long credentialSystemId
    {
      get { return __pbn__credentialSystemId ?? default(long); }
      set { __pbn__credentialSystemId = value; }
    }
    public bool ShouldSerializecredentialSystemId() => __pbn__credentialSystemId != null;
    public void ResetcredentialSystemId() => __pbn__credentialSystemId = null;

    /// <summary>
    /// Tag 8, a byte string under the same null-versus-empty rule as the other byte fields.
    /// </summary>
    private byte[] __pbn__diversificationDataAppleAccess;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"diversificationDataAppleAccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] diversificationDataAppleAccess
    {
      get { return __pbn__diversificationDataAppleAccess; }
      set { __pbn__diversificationDataAppleAccess = value; }
    }
    public bool ShouldSerializediversificationDataAppleAccess() => __pbn__diversificationDataAppleAccess != null;
    public void ResetdiversificationDataAppleAccess() => __pbn__diversificationDataAppleAccess = null;

    /// <summary>
    /// Tag 14. Readers match members by tag number, not by position, so tags need not be
    /// contiguous, but this number must stay fixed for existing data to decode.
    /// </summary>
    private byte[] __pbn__systemId;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"systemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] systemId
    {
      get { return __pbn__systemId; }
      set { __pbn__systemId = value; }
    }
    public bool ShouldSerializesystemId() => __pbn__systemId != null;
    public void ResetsystemId() => __pbn__systemId = null;

      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Three fields under tags 2 to 4: an unsigned 64-bit value, a bool and a string.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"TelnetServerConfig")]
  public class TelnetServerConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unsigned 64-bit varint that reads as 0 when unset.
    /// </summary>
    private ulong? __pbn__expiredTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"expiredTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong expiredTime
    {
      get { return __pbn__expiredTime ?? default(ulong); }
      set { __pbn__expiredTime = value; }
    }
    public bool ShouldSerializeexpiredTime() => __pbn__expiredTime != null;
    public void ResetexpiredTime() => __pbn__expiredTime = null;

    /// <summary>
    /// A one-byte varint of 0 or 1; unset reads as false.
    /// </summary>
    private bool? __pbn__enableTelnetServer;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enableTelnetServer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public bool enableTelnetServer
    {
      get { return __pbn__enableTelnetServer ?? default(bool); }
      set { __pbn__enableTelnetServer = value; }
    }
    public bool ShouldSerializeenableTelnetServer() => __pbn__enableTelnetServer != null;
    public void ResetenableTelnetServer() => __pbn__enableTelnetServer = null;

    /// <summary>
    /// Null means unset; any non-null string, even an empty one, is written as a length-delimited
    /// UTF-8 field.
    /// </summary>
    private string __pbn__Password;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Password
    {
      // Falls back to "" so callers never get null from the getter. The DefaultValue attribute
      // above names the same "".
      get { return __pbn__Password ?? ""; }
      set { __pbn__Password = value; }
    }
    /// <summary>
    /// Tests the backing field rather than the getter, so an explicitly assigned "" is reported as
    /// present while an unset field is not.
    /// </summary>
    public bool ShouldSerializePassword() => __pbn__Password != null;
    public void ResetPassword() => __pbn__Password = null;

      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

}
