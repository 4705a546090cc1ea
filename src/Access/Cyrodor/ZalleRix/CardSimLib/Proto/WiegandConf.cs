/*
 * Protobuf-net message for Wiegand output settings: pulse width and pulse interval as ZigZag ints,
 * plus a WiegandOutput choice of lines. Unset pulse values read as 0, and an unset output reads as
 * WiegandOutputUnknown.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
  [global::ProtoBuf.ProtoContract()]
  public class WiegandConf : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int wiegandPulseWidth
    {
      get => __pbn__wiegandPulseWidth.GetValueOrDefault();
      set => __pbn__wiegandPulseWidth = value;
    }
    public bool ShouldSerializewiegandPulseWidth() => __pbn__wiegandPulseWidth != null;
    public void ResetwiegandPulseWidth() => __pbn__wiegandPulseWidth = null;
    private int? __pbn__wiegandPulseWidth;

    [global::ProtoBuf.ProtoMember(2)]
    [global::System.ComponentModel.DefaultValue(WiegandOutput.WiegandOutputUnknown)]
    public WiegandOutput wiegandOutput
    {
      // The fallback is 65535, not 0, so an unset field never reads as one of the line choices 1
      // to 3. The value 0 matches no declared member.
      get => __pbn__wiegandOutput ?? WiegandOutput.WiegandOutputUnknown;
      set => __pbn__wiegandOutput = value;
    }
    public bool ShouldSerializewiegandOutput() => __pbn__wiegandOutput != null;
    public void ResetwiegandOutput() => __pbn__wiegandOutput = null;
    private WiegandOutput? __pbn__wiegandOutput;

    [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int wiegandPulseInterval
    {
      get => __pbn__wiegandPulseInterval.GetValueOrDefault();
      set => __pbn__wiegandPulseInterval = value;
    }
    public bool ShouldSerializewiegandPulseInterval() => __pbn__wiegandPulseInterval != null;
    public void ResetwiegandPulseInterval() => __pbn__wiegandPulseInterval = null;
    private int? __pbn__wiegandPulseInterval;

    /// <summary>
    /// Real line choices are 1 to 3, and WiegandOutputUnknown sits at 65535, well outside that
    /// range.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum WiegandOutput
    {
            
      [global::ProtoBuf.ProtoEnum(Name = @"WiegandOutput_Unknown")]
      WiegandOutputUnknown = 65535,
      
      OsdpLines = 1,
      
      DefaultLines = 2,
      
      ReaderWiegandLines = 3,
    }
  }
}
