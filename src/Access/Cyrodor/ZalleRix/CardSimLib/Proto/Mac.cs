using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
    /// <summary>
    /// A reader's answer to the GetMACAddress request: the bytes of its MAC address.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class Mac : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1)]
        public byte[] MacAddr { get; set; }
    }
}
