using System.Collections.Generic;
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
  [global::ProtoBuf.ProtoContract()]
  public class BitTransformation : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    /// <summary>
    /// The list is read-only and never null, and deserialization appends to it. Order and duplicate
    /// entries are kept as read, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TransformationAlgorithm> _transformationAlgorithm = new global::System.Collections.Generic.List<TransformationAlgorithm>();
    [global::ProtoBuf.ProtoMember(1, Name = @"transformationAlgorithm")]
    public global::System.Collections.Generic.List<TransformationAlgorithm> transformationAlgorithms => _transformationAlgorithm;

    [global::ProtoBuf.ProtoContract()]
    public enum TransformationAlgorithm
    {
            
      /// <summary>
      /// The unknown member is 65535 rather than 0, so a wire value of 0 matches no named member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = @"Algorithm_Unknown")]
      AlgorithmUnknown = 65535,
      
      CasiToH10348 = 1,
      
      CsnReverseBytes = 2,
    }

    /// <summary>
    /// Whether the reader transforms the card bits at all. The tag number is not given anywhere in
    /// the code; 2 is the next one after transformationAlgorithm.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"transformationMode")]
    public BitManipulationMode TransformationMode { get; set; }
  }

  /// <summary>
  /// The bit manipulation a reader applies to the card data it reads. Only Disabled is named by the
  /// code (the state read back when the reader does not answer); other values are read as numbers.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public enum BitManipulationMode
  {
    Disabled = 0,
  }
}
