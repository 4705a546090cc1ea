/*
 * Describes a protobuf message holding a repeated list of ConnectionInfo entries in field 1. Each
 * entry pairs an IPv4 and an IPv6 address, both as byte arrays, with an unsigned count.
 * protobuf-net fills hostConnectionInfoes by appending decoded entries and writes one field-1
 * record per element in list order.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
  [global::ProtoBuf.ProtoContract()]
  public class NetworkConnectionInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Keeps fields whose numbers this class does not declare, so a message read and written again
    /// still carries them. The object is only created when GetExtensionObject is called with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Readonly and exposed without a setter, so callers add to or clear this one list rather than
    /// replacing it. An empty list writes nothing for field 1. The attribute's Name gives the
    /// singular schema name while the property stays plural.
    /// </summary>
    private readonly global::System.Collections.Generic.List<NetworkConnectionInfo.ConnectionInfo> _hostConnectionInfoes = new global::System.Collections.Generic.List<NetworkConnectionInfo.ConnectionInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"hostConnectionInfo")]
    public global::System.Collections.Generic.List<NetworkConnectionInfo.ConnectionInfo> hostConnectionInfoes
    {
      get { return _hostConnectionInfoes; }
    }

    [global::ProtoBuf.ProtoContract()]
    public class ConnectionInfo : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      }

      private byte[] __pbn__hostIpV4Address;
      [global::ProtoBuf.ProtoMember(1)]
      public byte[] hostIpV4Address
      {
        // Returns the stored array itself, not a copy, so changing its bytes changes this message.
        get { return __pbn__hostIpV4Address; }
        set { __pbn__hostIpV4Address = value; }
      }
      public bool ShouldSerializehostIpV4Address()
      {
        return __pbn__hostIpV4Address != null;
      }
      public void ResethostIpV4Address()
      {
        __pbn__hostIpV4Address = null;
      }

      private byte[] __pbn__hostIpV6Address;
      [global::ProtoBuf.ProtoMember(2)]
      public byte[] hostIpV6Address
      {
        get { return __pbn__hostIpV6Address; }
        set { __pbn__hostIpV6Address = value; }
      }
      public bool ShouldSerializehostIpV6Address()
      {
        return __pbn__hostIpV6Address != null;
      }
      public void ResethostIpV6Address()
      {
        __pbn__hostIpV6Address = null;
      }

      /// <summary>
      /// Null means field 3 was never set. The getter then returns 0, so only
      /// ShouldSerializetimesIpConnected separates an unset count from an explicit 0.
      /// </summary>
      private uint? __pbn__timesIpConnected;
      [global::ProtoBuf.ProtoMember(3)]
      public uint timesIpConnected
      {
        get { return __pbn__timesIpConnected ?? default(uint); }
        set { __pbn__timesIpConnected = value; }
      }
      public bool ShouldSerializetimesIpConnected()
      {
        return __pbn__timesIpConnected != null;
      }
      public void ResettimesIpConnected()
      {
        __pbn__timesIpConnected = null;
      }
    }

  }
}
