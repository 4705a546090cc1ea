using global::System.Collections.Generic;
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
    /// <summary>
    /// The configuration tags a reader supports, as it answers the support-tags request: the field
    /// numbers of the configuration message it accepts, and for a field that is itself a message,
    /// the tags supported inside it (parentTag is that field's number).
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ConfigSupportTags : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsPacked = true)]
        public List<uint> Tags { get; } = new List<uint>();

        [global::ProtoBuf.ProtoMember(2)]
        public uint parentTag { get; set; }

        [global::ProtoBuf.ProtoMember(3)]
        public List<ConfigSupportTags> subMessageSupportTags { get; } = new List<ConfigSupportTags>();

        [global::ProtoBuf.ProtoMember(4)]
        public bool supportSsidFactoryConfig { get; set; }

        [global::ProtoBuf.ProtoMember(5)]
        public bool supportWifiAppConfigV2 { get; set; }

        [global::ProtoBuf.ProtoMember(6)]
        public bool supportFilterOperator { get; set; }

        public bool FilterOperatorSupport() => supportFilterOperator;
    }
}
