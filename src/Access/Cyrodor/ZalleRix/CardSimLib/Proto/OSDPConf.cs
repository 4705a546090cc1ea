/*
 * Protobuf-net message with OSDP link settings: serial speed, address, the Scbk bytes with two
 * related flags, LED bytes, a pdId, a model number and statistics reporting values. Each scalar
 * lives in a nullable field, so unset members are left out when written and read back as 0 or
 * false. Byte arrays are null when absent, and any non-null array, even an empty one, is written.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
  [global::ProtoBuf.ProtoContract()]
  public class OSDPConf : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    /// <summary>
    /// serialSpeed and Address use ZigZag, so negative values stay compact. An unset speed reads as
    /// 0, so check ShouldSerializeserialSpeed to tell 0 apart from "not given".
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int serialSpeed
    {
      get => __pbn__serialSpeed.GetValueOrDefault();
      set => __pbn__serialSpeed = value;
    }
    public bool ShouldSerializeserialSpeed() => __pbn__serialSpeed != null;
    public void ResetserialSpeed() => __pbn__serialSpeed = null;
    private int? __pbn__serialSpeed;

    [global::ProtoBuf.ProtoMember(2, Name = @"address", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int Address
    {
      get => __pbn__Address.GetValueOrDefault();
      set => __pbn__Address = value;
    }
    public bool ShouldSerializeAddress() => __pbn__Address != null;
    public void ResetAddress() => __pbn__Address = null;
    private int? __pbn__Address;

    /// <summary>
    /// Stored as given, with no length check. scbkConfigured at tag 4 is a separate flag that this
    /// class never ties to whether these bytes are present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"scbk")]
    public byte[] Scbk
    {
      get => __pbn__Scbk;
      set => __pbn__Scbk = value;
    }
    public bool ShouldSerializeScbk() => __pbn__Scbk != null;
    public void ResetScbk() => __pbn__Scbk = null;
    private byte[] __pbn__Scbk;

    [global::ProtoBuf.ProtoMember(4)]
    public bool scbkConfigured
    {
      get => __pbn__scbkConfigured.GetValueOrDefault();
      set => __pbn__scbkConfigured = value;
    }
    public bool ShouldSerializescbkConfigured() => __pbn__scbkConfigured != null;
    public void ResetscbkConfigured() => __pbn__scbkConfigured = null;
    private bool? __pbn__scbkConfigured;

    [global::ProtoBuf.ProtoMember(5)]
    public bool secureChannelOptional
    {
      get => __pbn__secureChannelOptional.GetValueOrDefault();
      set => __pbn__secureChannelOptional = value;
    }
    public bool ShouldSerializesecureChannelOptional() => __pbn__secureChannelOptional != null;
    public void ResetsecureChannelOptional() => __pbn__secureChannelOptional = null;
    private bool? __pbn__secureChannelOptional;

    [global::ProtoBuf.ProtoMember(6, Name = @"led")]
    public byte[] Led
    {
      get => __pbn__Led;
      set => __pbn__Led = value;
    }
    public bool ShouldSerializeLed() => __pbn__Led != null;
    public void ResetLed() => __pbn__Led = null;
    private byte[] __pbn__Led;

    [global::ProtoBuf.ProtoMember(7)]
    public byte[] pdId
    {
      get => __pbn__pdId;
      set => __pbn__pdId = value;
    }
    public bool ShouldSerializepdId() => __pbn__pdId != null;
    public void ResetpdId() => __pbn__pdId = null;
    private byte[] __pbn__pdId;

    /// <summary>
    /// The unsigned fields at tags 8 to 10 use plain varints, not ZigZag, and read as 0 when unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8)]
    public uint sendOsdpStatTimeInHour
    {
      get => __pbn__sendOsdpStatTimeInHour.GetValueOrDefault();
      set => __pbn__sendOsdpStatTimeInHour = value;
    }
    public bool ShouldSerializesendOsdpStatTimeInHour() => __pbn__sendOsdpStatTimeInHour != null;
    public void ResetsendOsdpStatTimeInHour() => __pbn__sendOsdpStatTimeInHour = null;
    private uint? __pbn__sendOsdpStatTimeInHour;

    /// <summary>
    /// An unset model reads as 0, the same as an explicit 0. Only ShouldSerializeModel shows which
    /// case applies.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name = @"model")]
    public uint Model
    {
      get => __pbn__Model.GetValueOrDefault();
      set => __pbn__Model = value;
    }
    public bool ShouldSerializeModel() => __pbn__Model != null;
    public void ResetModel() => __pbn__Model = null;
    private uint? __pbn__Model;

    [global::ProtoBuf.ProtoMember(10)]
    public uint osdpStatReportPerPeriod
    {
      get => __pbn__osdpStatReportPerPeriod.GetValueOrDefault();
      set => __pbn__osdpStatReportPerPeriod = value;
    }
    public bool ShouldSerializeosdpStatReportPerPeriod() => __pbn__osdpStatReportPerPeriod != null;
    public void ResetosdpStatReportPerPeriod() => __pbn__osdpStatReportPerPeriod = null;
    private uint? __pbn__osdpStatReportPerPeriod;
  }
}
