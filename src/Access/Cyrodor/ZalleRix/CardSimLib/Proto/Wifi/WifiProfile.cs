/*
 * Describes a protobuf message that groups an optional long profileId and Timestamp with a
 * repeated list of WifiSetting entries in field 2. Each WifiSetting is written as its own field-2
 * record in list order, and reading appends decoded settings to the existing Configs list.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
  [global::ProtoBuf.ProtoContract()]
  public class WifiProfile : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private long? __pbn__profileId;
    [global::ProtoBuf.ProtoMember(1)]
    public long profileId
    {
      get { return __pbn__profileId ?? default(long); }
      set { __pbn__profileId = value; }
    }
    public bool ShouldSerializeprofileId()
    {
      return __pbn__profileId != null;
    }
    public void ResetprofileId()
    {
      __pbn__profileId = null;
    }

    /// <summary>
    /// Readonly, so callers change the contents of this list rather than replacing it; an empty
    /// list writes no field-2 records.
    /// </summary>
    private readonly global::System.Collections.Generic.List<WifiSetting> _configs = new global::System.Collections.Generic.List<WifiSetting>();
    [global::ProtoBuf.ProtoMember(2, Name = @"configs")]
    public global::System.Collections.Generic.List<WifiSetting> Configs
    {
      get { return _configs; }
    }

    private long? __pbn__Timestamp;
    [global::ProtoBuf.ProtoMember(3, Name = @"timestamp")]
    public long Timestamp
    {
      // An unset Timestamp reads as 0, so only ShouldSerializeTimestamp separates a missing value
      // from an explicit 0.
      get { return __pbn__Timestamp ?? default(long); }
      set { __pbn__Timestamp = value; }
    }
    public bool ShouldSerializeTimestamp()
    {
      return __pbn__Timestamp != null;
    }
    public void ResetTimestamp()
    {
      __pbn__Timestamp = null;
    }
  }
}
