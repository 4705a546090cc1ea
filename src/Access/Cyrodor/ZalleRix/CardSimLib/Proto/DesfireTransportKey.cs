/*
 * Holds one protobuf message of four optional fields, three byte arrays and one int, that
 * protobuf-net reads and writes. A null backing field marks a field as unset. For each field,
 * ShouldSerialize decides whether it is written and Reset returns it to unset.
 */
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
  [ProtoContract()]
  public class DesfireTransportKey : IExtensible
  {
    private byte[] __pbn__appId;
    private byte[] __pbn__systemId;
    /// <summary>
    /// This is nullable so that an explicit 0 differs from an unset id. samKeyId reads 0 in both
    /// cases, but only an assigned value is written.
    /// </summary>
    private int? __pbn__samKeyId;
    private byte[] __pbn__encryptedAuthKey;

    /// <summary>
    /// Holds fields read from tags this class does not declare, so they survive a read followed by
    /// a write.
    /// </summary>
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1)]
    public byte[] appId
    {
      get => __pbn__appId;
      set => __pbn__appId = value;
    }
    public bool ShouldSerializeappId() => __pbn__appId != null;
    public void ResetappId() => __pbn__appId = null;

    [global::ProtoBuf.ProtoMember(2)]
    public byte[] systemId
    {
      get => __pbn__systemId;
      set => __pbn__systemId = value;
    }
    public bool ShouldSerializesystemId() => __pbn__systemId != null;
    public void ResetsystemId() => __pbn__systemId = null;

    [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int samKeyId
    {
      get => __pbn__samKeyId ?? default(int);
      set => __pbn__samKeyId = value;
    }
    public bool ShouldSerializesamKeyId() => __pbn__samKeyId != null;
    public void ResetsamKeyId() => __pbn__samKeyId = null;

    [global::ProtoBuf.ProtoMember(4)]
    public byte[] encryptedAuthKey
    {
      get => __pbn__encryptedAuthKey;
      set => __pbn__encryptedAuthKey = value;
    }
    public bool ShouldSerializeencryptedAuthKey() => __pbn__encryptedAuthKey != null;
    public void ResetencryptedAuthKey() => __pbn__encryptedAuthKey = null;

  }
}
