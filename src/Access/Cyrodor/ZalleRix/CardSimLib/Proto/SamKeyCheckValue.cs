/*
 * Carries a set of key check values as one protobuf message. It has a raw data field, optional
 * byte-array fields on tags 2 to 22, a version number, a nested FidoAppKcv message and two
 * repeated lists of nested KCV messages. Scalar fields use a null backing field: ShouldSerialize
 * decides whether a field is written and Reset clears it. The two lists are get-only and always
 * exist, so a reader fills them in place. Tags, not declaration order, identify each field, so
 * kcvVersion at 24 and the lists at 23 and 26 can sit out of numeric order in the class.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
  [ProtoContract()]
  public class SamKeyCheckValue : IExtensible
  {
    private byte[] __pbn__Data;
    private byte[] __pbn__desfireAppMkKcv;
    private byte[] __pbn__desfireAppVk1Kcv;
    private byte[] __pbn__desfireAppVk2Kcv;
    private byte[] __pbn__desfireAppVk3Kcv;
    private byte[] __pbn__desfireCicVkKcv;
    private byte[] __pbn__desfireOcpskKcv;
    private byte[] __pbn__credentialSigningKeyKcv;
    private byte[] __pbn__vasKeyKcv;
    private byte[] __pbn__desfireAppVk4Kcv;
    private byte[] __pbn__desfireOcpsk2Kcv;
    private byte[] __pbn__desfireOcpsk3Kcv;
    private byte[] __pbn__desfireOcpsk4Kcv;
    private byte[] __pbn__desfireGmakKcv;
    private byte[] __pbn__app2AuthKey1;
    private byte[] __pbn__app2AuthKey2;
    private byte[] __pbn__app2AuthKey3;
    private byte[] __pbn__app2AuthKey4;
    private byte[] __pbn__app2VerificationKey1;
    private byte[] __pbn__app2VerificationKey2;
    private byte[] __pbn__app2VerificationKey3;
    private byte[] __pbn__app2VerificationKey4;
    /// <summary>
    /// The nullable backing separates an explicit 0 from unset. The getter returns 0 either way,
    /// but ShouldSerializekcvVersion writes the field only once it has been assigned.
    /// </summary>
    private int? __pbn__kcvVersion;

    private IExtension __pbn__extensionData;
    /// <summary>
    /// Unknown tags met while reading are kept in this extension object, so tags this class does
    /// not declare are written out again. The object is created only when createIfMissing asks for
    /// it.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Tag 1 is named "data" in the contract. The Name changes only the schema name; the binary
    /// wire still identifies the field by number 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"data")]
    public byte[] Data
    {
      get => __pbn__Data;
      set => __pbn__Data = value;
    }
    /// <summary>
    /// Returns false for a null array, which leaves Data out of the output. An empty array is not
    /// null, so it is still written as a zero-length field.
    /// </summary>
    public bool ShouldSerializeData() => __pbn__Data != null;
    /// <summary>
    /// Resetting to null is what marks the field absent; assigning null through the setter has the
    /// same effect.
    /// </summary>
    public void ResetData() => __pbn__Data = null;

    [global::ProtoBuf.ProtoMember(2)]
    public byte[] desfireAppMkKcv
    {
      get => __pbn__desfireAppMkKcv;
      // The setter keeps the caller's array reference. Later changes to that array show up in what
      // is serialized.
      set => __pbn__desfireAppMkKcv = value;
    }
    public bool ShouldSerializedesfireAppMkKcv() => __pbn__desfireAppMkKcv != null;
    public void ResetdesfireAppMkKcv() => __pbn__desfireAppMkKcv = null;

    [global::ProtoBuf.ProtoMember(3)]
    public byte[] desfireAppVk1Kcv
    {
      get => __pbn__desfireAppVk1Kcv;
      set => __pbn__desfireAppVk1Kcv = value;
    }
    public bool ShouldSerializedesfireAppVk1Kcv() => __pbn__desfireAppVk1Kcv != null;
    public void ResetdesfireAppVk1Kcv() => __pbn__desfireAppVk1Kcv = null;

    [global::ProtoBuf.ProtoMember(4)]
    public byte[] desfireAppVk2Kcv
    {
      get => __pbn__desfireAppVk2Kcv;
      set => __pbn__desfireAppVk2Kcv = value;
    }
    public bool ShouldSerializedesfireAppVk2Kcv() => __pbn__desfireAppVk2Kcv != null;
    public void ResetdesfireAppVk2Kcv() => __pbn__desfireAppVk2Kcv = null;

    [global::ProtoBuf.ProtoMember(5)]
    public byte[] desfireAppVk3Kcv
    {
      get => __pbn__desfireAppVk3Kcv;
      set => __pbn__desfireAppVk3Kcv = value;
    }
    public bool ShouldSerializedesfireAppVk3Kcv() => __pbn__desfireAppVk3Kcv != null;
    public void ResetdesfireAppVk3Kcv() => __pbn__desfireAppVk3Kcv = null;

    [global::ProtoBuf.ProtoMember(6)]
    public byte[] desfireCicVkKcv
    {
      get => __pbn__desfireCicVkKcv;
      set => __pbn__desfireCicVkKcv = value;
    }
    public bool ShouldSerializedesfireCicVkKcv() => __pbn__desfireCicVkKcv != null;
    public void ResetdesfireCicVkKcv() => __pbn__desfireCicVkKcv = null;

    [global::ProtoBuf.ProtoMember(7)]
    public byte[] desfireOcpskKcv
    {
      get => __pbn__desfireOcpskKcv;
      set => __pbn__desfireOcpskKcv = value;
    }
    public bool ShouldSerializedesfireOcpskKcv() => __pbn__desfireOcpskKcv != null;
    public void ResetdesfireOcpskKcv() => __pbn__desfireOcpskKcv = null;

    [global::ProtoBuf.ProtoMember(8)]
    public byte[] credentialSigningKeyKcv
    {
      get => __pbn__credentialSigningKeyKcv;
      set => __pbn__credentialSigningKeyKcv = value;
    }
    public bool ShouldSerializecredentialSigningKeyKcv() => __pbn__credentialSigningKeyKcv != null;
    public void ResetcredentialSigningKeyKcv() => __pbn__credentialSigningKeyKcv = null;

    [global::ProtoBuf.ProtoMember(9)]
    public byte[] vasKeyKcv
    {
      get => __pbn__vasKeyKcv;
      set => __pbn__vasKeyKcv = value;
    }
    public bool ShouldSerializevasKeyKcv() => __pbn__vasKeyKcv != null;
    public void ResetvasKeyKcv() => __pbn__vasKeyKcv = null;

    [global::ProtoBuf.ProtoMember(10)]
    public byte[] desfireAppVk4Kcv
    {
      get => __pbn__desfireAppVk4Kcv;
      set => __pbn__desfireAppVk4Kcv = value;
    }
    public bool ShouldSerializedesfireAppVk4Kcv() => __pbn__desfireAppVk4Kcv != null;
    public void ResetdesfireAppVk4Kcv() => __pbn__desfireAppVk4Kcv = null;

    [global::ProtoBuf.ProtoMember(11)]
    public byte[] desfireOcpsk2Kcv
    {
      get => __pbn__desfireOcpsk2Kcv;
      set => __pbn__desfireOcpsk2Kcv = value;
    }
    public bool ShouldSerializedesfireOcpsk2Kcv() => __pbn__desfireOcpsk2Kcv != null;
    public void ResetdesfireOcpsk2Kcv() => __pbn__desfireOcpsk2Kcv = null;

    [global::ProtoBuf.ProtoMember(12)]
    public byte[] desfireOcpsk3Kcv
    {
      get => __pbn__desfireOcpsk3Kcv;
      set => __pbn__desfireOcpsk3Kcv = value;
    }
    public bool ShouldSerializedesfireOcpsk3Kcv() => __pbn__desfireOcpsk3Kcv != null;
    public void ResetdesfireOcpsk3Kcv() => __pbn__desfireOcpsk3Kcv = null;

    [global::ProtoBuf.ProtoMember(13)]
    public byte[] desfireOcpsk4Kcv
    {
      get => __pbn__desfireOcpsk4Kcv;
      set => __pbn__desfireOcpsk4Kcv = value;
    }
    public bool ShouldSerializedesfireOcpsk4Kcv() => __pbn__desfireOcpsk4Kcv != null;
    public void ResetdesfireOcpsk4Kcv() => __pbn__desfireOcpsk4Kcv = null;

    /// <summary>
    /// desfireGmakKcv at tag 14 is the last KCV field before the app2 group. Like the others, it is
    /// an opaque byte array with no length check.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14)]
    public byte[] desfireGmakKcv
    {
      get => __pbn__desfireGmakKcv;
      set => __pbn__desfireGmakKcv = value;
    }
    public bool ShouldSerializedesfireGmakKcv() => __pbn__desfireGmakKcv != null;
    public void ResetdesfireGmakKcv() => __pbn__desfireGmakKcv = null;

    /// <summary>
    /// Tags 15 to 22 hold the app2 auth and verification entries as byte arrays, with the same
    /// presence rules as the KCV fields above.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15)]
    public byte[] app2AuthKey1
    {
      get => __pbn__app2AuthKey1;
      set => __pbn__app2AuthKey1 = value;
    }
    public bool ShouldSerializeapp2AuthKey1() => __pbn__app2AuthKey1 != null;
    public void Resetapp2AuthKey1() => __pbn__app2AuthKey1 = null;

    [global::ProtoBuf.ProtoMember(16)]
    public byte[] app2AuthKey2
    {
      get => __pbn__app2AuthKey2;
      set => __pbn__app2AuthKey2 = value;
    }
    public bool ShouldSerializeapp2AuthKey2() => __pbn__app2AuthKey2 != null;
    public void Resetapp2AuthKey2() => __pbn__app2AuthKey2 = null;

    [global::ProtoBuf.ProtoMember(17)]
    public byte[] app2AuthKey3
    {
      get => __pbn__app2AuthKey3;
      set => __pbn__app2AuthKey3 = value;
    }
    public bool ShouldSerializeapp2AuthKey3() => __pbn__app2AuthKey3 != null;
    public void Resetapp2AuthKey3() => __pbn__app2AuthKey3 = null;

    [global::ProtoBuf.ProtoMember(18)]
    public byte[] app2AuthKey4
    {
      get => __pbn__app2AuthKey4;
      set => __pbn__app2AuthKey4 = value;
    }
    public bool ShouldSerializeapp2AuthKey4() => __pbn__app2AuthKey4 != null;
    public void Resetapp2AuthKey4() => __pbn__app2AuthKey4 = null;

    [global::ProtoBuf.ProtoMember(19)]
    public byte[] app2VerificationKey1
    {
      get => __pbn__app2VerificationKey1;
      set => __pbn__app2VerificationKey1 = value;
    }
    public bool ShouldSerializeapp2VerificationKey1() => __pbn__app2VerificationKey1 != null;
    public void Resetapp2VerificationKey1() => __pbn__app2VerificationKey1 = null;

    [global::ProtoBuf.ProtoMember(20)]
    public byte[] app2VerificationKey2
    {
      get => __pbn__app2VerificationKey2;
      set => __pbn__app2VerificationKey2 = value;
    }
    public bool ShouldSerializeapp2VerificationKey2() => __pbn__app2VerificationKey2 != null;
    public void Resetapp2VerificationKey2() => __pbn__app2VerificationKey2 = null;

    [global::ProtoBuf.ProtoMember(21)]
    public byte[] app2VerificationKey3
    {
      get => __pbn__app2VerificationKey3;
      set => __pbn__app2VerificationKey3 = value;
    }
    public bool ShouldSerializeapp2VerificationKey3() => __pbn__app2VerificationKey3 != null;
    public void Resetapp2VerificationKey3() => __pbn__app2VerificationKey3 = null;

    [global::ProtoBuf.ProtoMember(22)]
    public byte[] app2VerificationKey4
    {
      get => __pbn__app2VerificationKey4;
      set => __pbn__app2VerificationKey4 = value;
    }
    public bool ShouldSerializeapp2VerificationKey4() => __pbn__app2VerificationKey4 != null;
    public void Resetapp2VerificationKey4() => __pbn__app2VerificationKey4 = null;

    /// <summary>
    /// Tag 24 uses varint encoding, so a negative version takes ten bytes. If the field is absent
    /// on load, the backing stays null and the getter returns 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kcvVersion
    {
      get => __pbn__kcvVersion ?? default(int);
      set => __pbn__kcvVersion = value;
    }
    public bool ShouldSerializekcvVersion() => __pbn__kcvVersion != null;
    public void ResetkcvVersion() => __pbn__kcvVersion = null;
    /// <summary>
    /// This nested message has no backing field or ShouldSerialize method. protobuf-net writes it
    /// when it is non-null and leaves it null when tag 25 is absent on read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25)]
    public FidoAppKcv fidoAppKcv { get; set; }

    /// <summary>
    /// The list is created once and never replaced, since the property has no setter. While
    /// reading, protobuf-net appends each tag-23 element to this list, and items already present
    /// before the read are kept.
    /// </summary>
    private readonly List<DesfireAppKcv> _desfireAppKcvs = new List<DesfireAppKcv>();
    /// <summary>
    /// This is a repeated field: each element is written as its own tag-23 entry, in list order. An
    /// empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, Name = @"desfireAppKcv")]
    public List<DesfireAppKcv> desfireAppKcvs
    {
      get => _desfireAppKcvs;
    }

    /// <summary>
    /// The tag-26 list follows the same rules as the tag-23 list: it is never null and is filled by
    /// appending during a read.
    /// </summary>
    private readonly List<SamKeyKcv> _appKmKcvs = new List<SamKeyKcv>();
    [global::ProtoBuf.ProtoMember(26, Name = @"appKmKcv")]
    public List<SamKeyKcv> appKmKcvs
    {
      get => _appKmKcvs;
    }

    /// <summary>
    /// This is the backing field for tag 27. Null means absent, as with the earlier byte-array
    /// fields.
    /// </summary>
    private byte[] __pbn__jsonOutputSigningKeyKcv;
    [global::ProtoBuf.ProtoMember(27)]
    public byte[] jsonOutputSigningKeyKcv
    {
      get => __pbn__jsonOutputSigningKeyKcv;
      set => __pbn__jsonOutputSigningKeyKcv = value;
    }
    public bool ShouldSerializejsonOutputSigningKeyKcv() => __pbn__jsonOutputSigningKeyKcv != null;
    public void ResetjsonOutputSigningKeyKcv() => __pbn__jsonOutputSigningKeyKcv = null;

  }
}
