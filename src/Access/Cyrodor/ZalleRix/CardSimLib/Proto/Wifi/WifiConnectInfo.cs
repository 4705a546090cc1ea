/*
 * Describes a protobuf message with fields 1 to 20: addresses, netmask, gateway and MAC as byte
 * arrays, certificate identity bytes, two IPv6 addresses, a band, signal and channel numbers, an
 * SSID, a BSSID and a broker URI. It also holds a repeated list and a single instance of the
 * nested Server message, a nested WifiProfileInfo and a SecureMode enum. Scalars and byte arrays
 * follow one presence pattern: a private nullable or null backing field, a getter with a fallback,
 * and ShouldSerialize and Reset methods that protobuf-net uses to decide what to write. The two
 * single nested messages have no such pair; protobuf-net writes them only when they are non-null.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
  [global::ProtoBuf.ProtoContract()]
  public class WifiConnectInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Holds raw bytes exactly as set. Nothing in this class checks length or format, so a 4-byte
    /// and a 16-byte value are stored and written alike.
    /// </summary>
    private byte[] __pbn__ipAddress;
    [global::ProtoBuf.ProtoMember(1)]
    public byte[] ipAddress
    {
      get { return __pbn__ipAddress; }
      set { __pbn__ipAddress = value; }
    }
    public bool ShouldSerializeipAddress()
    {
      return __pbn__ipAddress != null;
    }
    public void ResetipAddress()
    {
      __pbn__ipAddress = null;
    }

    /// <summary>
    /// Name keeps the lower-case schema field name while the property is capitalised; only the
    /// number 2 identifies the field on the wire.
    /// </summary>
    private byte[] __pbn__Netmask;
    [global::ProtoBuf.ProtoMember(2, Name = @"netmask")]
    public byte[] Netmask
    {
      get { return __pbn__Netmask; }
      set { __pbn__Netmask = value; }
    }
    public bool ShouldSerializeNetmask()
    {
      return __pbn__Netmask != null;
    }
    public void ResetNetmask()
    {
      __pbn__Netmask = null;
    }

    private byte[] __pbn__Gateway;
    [global::ProtoBuf.ProtoMember(3, Name = @"gateway")]
    public byte[] Gateway
    {
      get { return __pbn__Gateway; }
      set { __pbn__Gateway = value; }
    }
    public bool ShouldSerializeGateway()
    {
      return __pbn__Gateway != null;
    }
    public void ResetGateway()
    {
      __pbn__Gateway = null;
    }

    /// <summary>
    /// Repeated field 4 of Server messages. The list is readonly and created with the object, so
    /// deserialization appends to it and an empty list writes no field-4 records. Server's own
    /// member numbers, 4 and 5, are separate from this outer field number.
    /// </summary>
    private readonly global::System.Collections.Generic.List<WifiConnectInfo.Server> _dnsServers = new global::System.Collections.Generic.List<WifiConnectInfo.Server>();
    [global::ProtoBuf.ProtoMember(4, Name = @"dnsServer")]
    public global::System.Collections.Generic.List<WifiConnectInfo.Server> dnsServers
    {
      get { return _dnsServers; }
    }

    private byte[] __pbn__wifiMac;
    [global::ProtoBuf.ProtoMember(5)]
    public byte[] wifiMac
    {
      get { return __pbn__wifiMac; }
      set { __pbn__wifiMac = value; }
    }
    public bool ShouldSerializewifiMac()
    {
      return __pbn__wifiMac != null;
    }
    public void ResetwifiMac()
    {
      __pbn__wifiMac = null;
    }

    private byte[] __pbn__certDn;
    [global::ProtoBuf.ProtoMember(6)]
    public byte[] certDn
    {
      get { return __pbn__certDn; }
      set { __pbn__certDn = value; }
    }
    public bool ShouldSerializecertDn()
    {
      return __pbn__certDn != null;
    }
    public void ResetcertDn()
    {
      __pbn__certDn = null;
    }

    private byte[] __pbn__certSerial;
    [global::ProtoBuf.ProtoMember(7)]
    public byte[] certSerial
    {
      get { return __pbn__certSerial; }
      set { __pbn__certSerial = value; }
    }
    public bool ShouldSerializecertSerial()
    {
      return __pbn__certSerial != null;
    }
    public void ResetcertSerial()
    {
      __pbn__certSerial = null;
    }

    private byte[] __pbn__rootDn;
    [global::ProtoBuf.ProtoMember(8)]
    public byte[] rootDn
    {
      get { return __pbn__rootDn; }
      set { __pbn__rootDn = value; }
    }
    public bool ShouldSerializerootDn()
    {
      return __pbn__rootDn != null;
    }
    public void ResetrootDn()
    {
      __pbn__rootDn = null;
    }

    private byte[] __pbn__rootSerial;
    [global::ProtoBuf.ProtoMember(9)]
    public byte[] rootSerial
    {
      get { return __pbn__rootSerial; }
      set { __pbn__rootSerial = value; }
    }
    public bool ShouldSerializerootSerial()
    {
      return __pbn__rootSerial != null;
    }
    public void ResetrootSerial()
    {
      __pbn__rootSerial = null;
    }

    private byte[] __pbn__ipAddressV6;
    [global::ProtoBuf.ProtoMember(10)]
    public byte[] ipAddressV6
    {
      get { return __pbn__ipAddressV6; }
      set { __pbn__ipAddressV6 = value; }
    }
    public bool ShouldSerializeipAddressV6()
    {
      return __pbn__ipAddressV6 != null;
    }
    public void ResetipAddressV6()
    {
      __pbn__ipAddressV6 = null;
    }

    private byte[] __pbn__ipAddressV6Linklocal;
    [global::ProtoBuf.ProtoMember(11)]
    public byte[] ipAddressV6Linklocal
    {
      get { return __pbn__ipAddressV6Linklocal; }
      set { __pbn__ipAddressV6Linklocal = value; }
    }
    public bool ShouldSerializeipAddressV6Linklocal()
    {
      return __pbn__ipAddressV6Linklocal != null;
    }
    public void ResetipAddressV6Linklocal()
    {
      __pbn__ipAddressV6Linklocal = null;
    }

    /// <summary>
    /// WifiBand is declared outside this class and is shared with WifiSetting.preferWifiBand. An
    /// unset value reads as WifiBandUnknown, the same as the DefaultValue attribute.
    /// </summary>
    private WifiBand? __pbn__wifiBand;
    [global::ProtoBuf.ProtoMember(12), DefaultValue(WifiBand.WifiBandUnknown)]
    public WifiBand wifiBand
    {
      get { return __pbn__wifiBand ?? WifiBand.WifiBandUnknown; }
      set { __pbn__wifiBand = value; }
    }
    public bool ShouldSerializewifiBand()
    {
      return __pbn__wifiBand != null;
    }
    public void ResetwifiBand()
    {
      __pbn__wifiBand = null;
    }

    /// <summary>
    /// A signed int maps to protobuf int32 as a plain varint without zig-zag encoding, so a
    /// negative value such as -60 takes ten bytes on the wire. The getter returns 0 when the field
    /// is unset.
    /// </summary>
    private int? __pbn__Rssi;
    [global::ProtoBuf.ProtoMember(13, Name = @"rssi")]
    public int Rssi
    {
      get { return __pbn__Rssi ?? default(int); }
      set { __pbn__Rssi = value; }
    }
    public bool ShouldSerializeRssi()
    {
      return __pbn__Rssi != null;
    }
    public void ResetRssi()
    {
      __pbn__Rssi = null;
    }

    private uint? __pbn__Channel;
    [global::ProtoBuf.ProtoMember(14, Name = @"channel")]
    public uint Channel
    {
      // An unset channel reads as 0; use ShouldSerializeChannel to tell it apart from an explicit
      // 0.
      get { return __pbn__Channel ?? default(uint); }
      set { __pbn__Channel = value; }
    }
    public bool ShouldSerializeChannel()
    {
      return __pbn__Channel != null;
    }
    public void ResetChannel()
    {
      __pbn__Channel = null;
    }

    /// <summary>
    /// A nested message reference with no ShouldSerialize or Reset pair: null means absent, and
    /// assigning null clears it. It reuses the Server type of dnsServers, so both carry the same
    /// fields 4 and 5.
    /// </summary>
    private WifiConnectInfo.Server __pbn__ntpServer;
    [global::ProtoBuf.ProtoMember(15)]
    public WifiConnectInfo.Server ntpServer
    {
      get { return __pbn__ntpServer; }
      set { __pbn__ntpServer = value; }
    }

    private byte[] __pbn__Ssid;
    [global::ProtoBuf.ProtoMember(16, Name = @"ssid")]
    public byte[] Ssid
    {
      get { return __pbn__Ssid; }
      set { __pbn__Ssid = value; }
    }
    public bool ShouldSerializeSsid()
    {
      return __pbn__Ssid != null;
    }
    public void ResetSsid()
    {
      __pbn__Ssid = null;
    }

    /// <summary>
    /// As with ntpServer, presence is the reference itself. A message read without field 17 leaves
    /// this null, so callers must check it before reading profileId or settingId.
    /// </summary>
    private WifiConnectInfo.WifiProfileInfo __pbn__wifiProfile;
    [global::ProtoBuf.ProtoMember(17)]
    public WifiConnectInfo.WifiProfileInfo wifiProfile
    {
      get { return __pbn__wifiProfile; }
      set { __pbn__wifiProfile = value; }
    }

    private WifiConnectInfo.SecureMode? __pbn__secureMode;
    [global::ProtoBuf.ProtoMember(18), DefaultValue(WifiConnectInfo.SecureMode.Wpa2Personal)]
    public WifiConnectInfo.SecureMode secureMode
    {
      // Wpa2Personal is both the fallback and the enum's value 0, so an unset field and an
      // explicit Wpa2Personal read the same; only ShouldSerializesecureMode separates them.
      get { return __pbn__secureMode ?? WifiConnectInfo.SecureMode.Wpa2Personal; }
      set { __pbn__secureMode = value; }
    }
    public bool ShouldSerializesecureMode()
    {
      return __pbn__secureMode != null;
    }
    public void ResetsecureMode()
    {
      __pbn__secureMode = null;
    }

    private byte[] __pbn__Bssid;
    [global::ProtoBuf.ProtoMember(19, Name = @"bssid")]
    public byte[] Bssid
    {
      get { return __pbn__Bssid; }
      set { __pbn__Bssid = value; }
    }
    public bool ShouldSerializeBssid()
    {
      return __pbn__Bssid != null;
    }
    public void ResetBssid()
    {
      __pbn__Bssid = null;
    }

    private byte[] __pbn__brokerUri;
    [global::ProtoBuf.ProtoMember(20)]
    public byte[] brokerUri
    {
      get { return __pbn__brokerUri; }
      set { __pbn__brokerUri = value; }
    }
    public bool ShouldSerializebrokerUri()
    {
      return __pbn__brokerUri != null;
    }
    public void ResetbrokerUri()
    {
      __pbn__brokerUri = null;
    }

    /// <summary>
    /// Carries its two byte-array members at numbers 4 and 5. Changing those numbers changes the
    /// wire format everywhere Server is used, in both dnsServers and ntpServer.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class Server : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      }

      private byte[] __pbn__server;
      [global::ProtoBuf.ProtoMember(4)]
      public byte[] server
      {
        get { return __pbn__server; }
        set { __pbn__server = value; }
      }
      public bool ShouldSerializeserver()
      {
        return __pbn__server != null;
      }
      public void Resetserver()
      {
        __pbn__server = null;
      }

      private byte[] __pbn__serverIpv6;
      [global::ProtoBuf.ProtoMember(5)]
      public byte[] serverIpv6
      {
        get { return __pbn__serverIpv6; }
        set { __pbn__serverIpv6 = value; }
      }
      public bool ShouldSerializeserverIpv6()
      {
        return __pbn__serverIpv6 != null;
      }
      public void ResetserverIpv6()
      {
        __pbn__serverIpv6 = null;
      }
    }

    /// <summary>
    /// A separate type from WifiSetting.SecureMode even though the names and values match, so
    /// moving a value between the two messages needs a cast. On the wire it is the integer 0, 1 or
    /// 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum SecureMode
    {
      [global::ProtoBuf.ProtoEnum(Name = @"WPA2_PERSONAL")]
      Wpa2Personal = 0,
      [global::ProtoBuf.ProtoEnum(Name = @"WPA2_ENTERPRISE")]
      Wpa2Enterprise = 1,
      [global::ProtoBuf.ProtoEnum(Name = @"OPEN")]
      Open = 2,
    }

    /// <summary>
    /// Holds two optional long ids. Each reads 0 when unset, and its Reset method clears presence
    /// so the field is left out of the next write.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class WifiProfileInfo : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      }

      /// <summary>
      /// A long maps to an int64 varint, so a negative id takes ten bytes on the wire, while small
      /// positive ids take one or two.
      /// </summary>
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

      private long? __pbn__settingId;
      [global::ProtoBuf.ProtoMember(2)]
      public long settingId
      {
        get { return __pbn__settingId ?? default(long); }
        set { __pbn__settingId = value; }
      }
      public bool ShouldSerializesettingId()
      {
        return __pbn__settingId != null;
      }
      public void ResetsettingId()
      {
        __pbn__settingId = null;
      }
    }

  }
}
