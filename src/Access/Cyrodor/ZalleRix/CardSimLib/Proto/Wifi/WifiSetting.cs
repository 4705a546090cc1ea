/*
 * Describes a protobuf message for one network setting in fields 1 to 14. It holds an id, an SSID
 * string, a security mode, credential, key and certificate byte arrays, a timestamp, a username,
 * an enterprise mode, MAC bytes, a repeated list of NTP server strings, a preferred band and a
 * certificate serial. Each optional member pairs a nullable or null backing field with
 * ShouldSerialize and Reset methods, so protobuf-net writes only what was set, and each getter
 * returns a fallback when the field is unset. WifiProfile.Configs carries a list of these.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
  [global::ProtoBuf.ProtoContract()]
  public class WifiSetting : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private long? __pbn__Id;
    [global::ProtoBuf.ProtoMember(1, Name = @"id")]
    public long Id
    {
      get { return __pbn__Id ?? default(long); }
      set { __pbn__Id = value; }
    }
    public bool ShouldSerializeId()
    {
      return __pbn__Id != null;
    }
    public void ResetId()
    {
      __pbn__Id = null;
    }

    private string __pbn__Ssid;
    [global::ProtoBuf.ProtoMember(2, Name = @"ssid"), DefaultValue("")]
    public string Ssid
    {
      // The getter returns "" when unset, matching DefaultValue(""). Assigning "" makes the field
      // present and written with zero length, while assigning null has the same effect as
      // ResetSsid.
      get { return __pbn__Ssid ?? ""; }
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
    /// The fallback Wpa2Personal is the enum's value 0, so ShouldSerializesecureMode is the only
    /// way to tell it apart from an unset field.
    /// </summary>
    private WifiSetting.SecureMode? __pbn__secureMode;
    [global::ProtoBuf.ProtoMember(3), DefaultValue(WifiSetting.SecureMode.Wpa2Personal)]
    public WifiSetting.SecureMode secureMode
    {
      get { return __pbn__secureMode ?? WifiSetting.SecureMode.Wpa2Personal; }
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

    private byte[] __pbn__Password;
    [global::ProtoBuf.ProtoMember(4, Name = @"password")]
    public byte[] Password
    {
      // A byte[], so the value stays raw bytes with no text encoding applied. The getter returns
      // the stored array itself, not a copy.
      get { return __pbn__Password; }
      set { __pbn__Password = value; }
    }
    public bool ShouldSerializePassword()
    {
      return __pbn__Password != null;
    }
    public void ResetPassword()
    {
      __pbn__Password = null;
    }

    private byte[] __pbn__caKeyPem;
    [global::ProtoBuf.ProtoMember(5)]
    public byte[] caKeyPem
    {
      get { return __pbn__caKeyPem; }
      set { __pbn__caKeyPem = value; }
    }
    public bool ShouldSerializecaKeyPem()
    {
      return __pbn__caKeyPem != null;
    }
    public void ResetcaKeyPem()
    {
      __pbn__caKeyPem = null;
    }

    private byte[] __pbn__clientKeyPem;
    [global::ProtoBuf.ProtoMember(6)]
    public byte[] clientKeyPem
    {
      get { return __pbn__clientKeyPem; }
      set { __pbn__clientKeyPem = value; }
    }
    public bool ShouldSerializeclientKeyPem()
    {
      return __pbn__clientKeyPem != null;
    }
    public void ResetclientKeyPem()
    {
      __pbn__clientKeyPem = null;
    }

    private byte[] __pbn__clientCert;
    [global::ProtoBuf.ProtoMember(7)]
    public byte[] clientCert
    {
      get { return __pbn__clientCert; }
      set { __pbn__clientCert = value; }
    }
    public bool ShouldSerializeclientCert()
    {
      return __pbn__clientCert != null;
    }
    public void ResetclientCert()
    {
      __pbn__clientCert = null;
    }

    private long? __pbn__Timestamp;
    [global::ProtoBuf.ProtoMember(8, Name = @"timestamp")]
    public long Timestamp
    {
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

    private byte[] __pbn__Username;
    [global::ProtoBuf.ProtoMember(9, Name = @"username")]
    public byte[] Username
    {
      get { return __pbn__Username; }
      set { __pbn__Username = value; }
    }
    public bool ShouldSerializeUsername()
    {
      return __pbn__Username != null;
    }
    public void ResetUsername()
    {
      __pbn__Username = null;
    }

    private WifiSetting.Wpa2EnterpriseMode? __pbn__wpa2EnterpriseMode;
    [global::ProtoBuf.ProtoMember(10), DefaultValue(WifiSetting.Wpa2EnterpriseMode.EapTls)]
    public WifiSetting.Wpa2EnterpriseMode wpa2EnterpriseMode
    {
      // Falls back to EapTls whenever field 10 is unset, whatever secureMode holds; nothing in
      // this class links the two fields.
      get { return __pbn__wpa2EnterpriseMode ?? WifiSetting.Wpa2EnterpriseMode.EapTls; }
      set { __pbn__wpa2EnterpriseMode = value; }
    }
    public bool ShouldSerializewpa2EnterpriseMode()
    {
      return __pbn__wpa2EnterpriseMode != null;
    }
    public void Resetwpa2EnterpriseMode()
    {
      __pbn__wpa2EnterpriseMode = null;
    }

    private byte[] __pbn__macAddress;
    [global::ProtoBuf.ProtoMember(11)]
    public byte[] macAddress
    {
      get { return __pbn__macAddress; }
      set { __pbn__macAddress = value; }
    }
    public bool ShouldSerializemacAddress()
    {
      return __pbn__macAddress != null;
    }
    public void ResetmacAddress()
    {
      __pbn__macAddress = null;
    }

    /// <summary>
    /// Repeated string field 12, written as one record per entry in list order and filled by
    /// appending on read. The list is readonly and never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _ntpServers = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(12)]
    public global::System.Collections.Generic.List<string> ntpServers
    {
      get { return _ntpServers; }
    }

    private WifiBand? __pbn__preferWifiBand;
    [global::ProtoBuf.ProtoMember(13), DefaultValue(WifiBand.WifiBandUnknown)]
    public WifiBand preferWifiBand
    {
      // An unset preference reads as WifiBandUnknown, the same fallback WifiConnectInfo.wifiBand
      // uses.
      get { return __pbn__preferWifiBand ?? WifiBand.WifiBandUnknown; }
      set { __pbn__preferWifiBand = value; }
    }
    public bool ShouldSerializepreferWifiBand()
    {
      return __pbn__preferWifiBand != null;
    }
    public void ResetpreferWifiBand()
    {
      __pbn__preferWifiBand = null;
    }

    private byte[] __pbn__clientCertSerial;
    [global::ProtoBuf.ProtoMember(14)]
    public byte[] clientCertSerial
    {
      get { return __pbn__clientCertSerial; }
      set { __pbn__clientCertSerial = value; }
    }
    public bool ShouldSerializeclientCertSerial()
    {
      return __pbn__clientCertSerial != null;
    }
    public void ResetclientCertSerial()
    {
      __pbn__clientCertSerial = null;
    }

    /// <summary>
    /// Distinct from WifiConnectInfo.SecureMode despite identical names and values, so copying
    /// between the two types needs a cast.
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
    /// No member equals zero, so default(Wpa2EnterpriseMode) is not a named value. An unset field
    /// therefore reads as the getter's EapTls fallback, which is 1 on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum Wpa2EnterpriseMode
    {
      [global::ProtoBuf.ProtoEnum(Name = @"EAP_TLS")]
      EapTls = 1,
      [global::ProtoBuf.ProtoEnum(Name = @"AUTOMATIC")]
      Automatic = 2,
    }

  }
}
