namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
  /// <summary>
  /// The Wi-Fi chip of a reader, as its Wi-Fi status reports it.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class WifiChipInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private uint? __pbn__Revision;
    [global::ProtoBuf.ProtoMember(1, Name = @"revision")]
    public uint Revision
    {
      get { return __pbn__Revision ?? default(uint); }
      set { __pbn__Revision = value; }
    }
    public bool ShouldSerializeRevision()
    {
      return __pbn__Revision != null;
    }
    public void ResetRevision()
    {
      __pbn__Revision = null;
    }
  }
}
