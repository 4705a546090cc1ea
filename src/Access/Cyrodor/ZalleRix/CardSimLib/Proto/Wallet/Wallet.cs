using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wallet
{
    /// <summary>
    /// A card system as the reader firmware keeps it: its ID, its building system and its master
    /// key.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class CardSystem : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1)]
        public uint Id { get; set; }

        [global::ProtoBuf.ProtoMember(2)]
        public uint buildingSystemId { get; set; }

        [global::ProtoBuf.ProtoMember(3)]
        public byte[] masterKey { get; set; }
    }

    /// <summary>
    /// A credential as the reader firmware keeps it.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class Credential : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1)]
        public uint Id { get; set; }

        [global::ProtoBuf.ProtoMember(2)]
        public uint activationRange { get; set; }

        [global::ProtoBuf.ProtoMember(3)]
        public uint buildingSystemId { get; set; }

        [global::ProtoBuf.ProtoMember(4)]
        public byte[] cardInfo { get; set; }

        [global::ProtoBuf.ProtoMember(5)]
        public byte[] cardWiegand { get; set; }

        [global::ProtoBuf.ProtoMember(6)]
        public int isDefault { get; set; }
    }
}
