/*
 * Holds one protobuf message with an app id, system id and SAM key id on tags 1 to 3, laid out
 * like DesfireTransportKey but without an encrypted key at tag 4. Each field is written only while
 * its backing field is non-null.
 */
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
  [ProtoContract()]
  public class GlobalV2TransportKey : IExtensible
  {
    private byte[] __pbn__appId;
    private byte[] __pbn__systemId;
    private int? __pbn__samKeyId;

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

    /// <summary>
    /// TwosComplement is plain varint encoding. A negative id takes ten bytes on the wire, while a
    /// small non-negative id takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int samKeyId
    {
      get => __pbn__samKeyId ?? default(int);
      set => __pbn__samKeyId = value;
    }
    public bool ShouldSerializesamKeyId() => __pbn__samKeyId != null;
    public void ResetsamKeyId() => __pbn__samKeyId = null;

  }
}
