/*
 * Protobuf-net message holding one optional flag, casi10DigitsOutput, which reads false when
 * unset. ShouldSerializecasi10DigitsOutput tells an explicit false apart from an absent field.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
  [global::ProtoBuf.ProtoContract()]
  public class F2FConf : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1)]
    public bool casi10DigitsOutput
    {
      get => __pbn__casi10DigitsOutput.GetValueOrDefault();
      set => __pbn__casi10DigitsOutput = value;
    }
    public bool ShouldSerializecasi10DigitsOutput() => __pbn__casi10DigitsOutput != null;
    public void Resetcasi10DigitsOutput() => __pbn__casi10DigitsOutput = null;
    private bool? __pbn__casi10DigitsOutput;
  }
}
