/*
 * Describes a protobuf message with two byte-array fields and a FlashSize enum, which protobuf-net
 * reads and writes by the ProtoMember numbers 1 to 3. Each field keeps its value in a private
 * nullable or null backing field. The paired ShouldSerialize and Reset methods let protobuf-net
 * and callers tell a set field from an unset one.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
  [global::ProtoBuf.ProtoContract()]
  public class FactoryConfig : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private byte[] __pbn__deviceId;
    [global::ProtoBuf.ProtoMember(1)]
    public byte[] deviceId
    {
      get { return __pbn__deviceId; }
      set { __pbn__deviceId = value; }
    }
    public bool ShouldSerializedeviceId()
    {
      return __pbn__deviceId != null;
    }
    public void ResetdeviceId()
    {
      __pbn__deviceId = null;
    }

    private byte[] __pbn__wifiMacAddress;
    [global::ProtoBuf.ProtoMember(2)]
    public byte[] wifiMacAddress
    {
      get { return __pbn__wifiMacAddress; }
      set { __pbn__wifiMacAddress = value; }
    }
    public bool ShouldSerializewifiMacAddress()
    {
      return __pbn__wifiMacAddress != null;
    }
    public void ResetwifiMacAddress()
    {
      __pbn__wifiMacAddress = null;
    }

    private FactoryConfig.FlashSize? __pbn__flashSize;
    [global::ProtoBuf.ProtoMember(3), DefaultValue(FactoryConfig.FlashSize.FlashSize2m)]
    public FactoryConfig.FlashSize flashSize
    {
      // An unset field 3 reads as FlashSize2m, matching the DefaultValue attribute, so only
      // ShouldSerializeflashSize shows whether a value was actually assigned.
      get { return __pbn__flashSize ?? FactoryConfig.FlashSize.FlashSize2m; }
      set { __pbn__flashSize = value; }
    }
    public bool ShouldSerializeflashSize()
    {
      return __pbn__flashSize != null;
    }
    public void ResetflashSize()
    {
      __pbn__flashSize = null;
    }

    /// <summary>
    /// No member equals zero, so default(FlashSize) is not a named value; on the wire the members
    /// are the plain integers 1 and 2, and the ProtoEnum names only label them in the schema.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"FLASH_SIZE")]
    public enum FlashSize
    {
      [global::ProtoBuf.ProtoEnum(Name = @"FLASH_SIZE_2M")]
      FlashSize2m = 1,
      [global::ProtoBuf.ProtoEnum(Name = @"FLASH_SIZE_16M")]
      FlashSize16m = 2,
    }

  }
}
