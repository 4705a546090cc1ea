namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
    /// <summary>
    /// One LED step of a UI pattern. Its fields are kept as they come, so it survives a read and
    /// rewrite.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class LedPattern : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// The buzzer part of a UI pattern. Its fields are kept as they come, so it survives a read and
    /// rewrite.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class BuzzerPattern : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// The reader's iCLASS settings. Its fields are kept as they come, so it survives a read and
    /// rewrite.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class IClass : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// The reader's host card emulation settings. Its fields are kept as they come, so it survives
    /// a read and rewrite.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class HceConfig : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// The version of the HID reader part. Its fields are kept as they come, so it survives a read
    /// and rewrite.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class HidReaderVersion : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
