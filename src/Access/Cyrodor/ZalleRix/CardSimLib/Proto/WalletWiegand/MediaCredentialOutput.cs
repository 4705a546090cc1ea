using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.WalletWiegand
{
    /// <summary>
    /// The output that a reader drives for a credential; the relay output says how the relay closes.
    /// </summary>
    [ProtoContract()]
    public class MediaCredentialOutput : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"relayOutput")]
        public RelayCredentialOutput relayOutput { get; set; }

        [ProtoContract()]
        public class RelayCredentialOutput : IExtensible
        {
            private IExtension __pbn__extensionData;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

            [ProtoMember(1, Name = @"relayCmd")]
            public RelayControlCmd relayCmd { get; set; }
        }
    }

    [ProtoContract(Name = @"RelayControlCmd")]
    public enum RelayControlCmd
    {
        [ProtoEnum(Name = @"RELAY_CMD_NONE")]
        RELAY_CMD_NONE = 0,
        [ProtoEnum(Name = @"RELAY_CMD_HOLD_CONTACT_CLOSE_FOR_5_SEC")]
        RELAY_CMD_HOLD_CONTACT_CLOSE_FOR_5_SEC = 1,
        [ProtoEnum(Name = @"RELAY_CMD_MOMENTARY_CLOSE_FOR_5_SEC")]
        RELAY_CMD_MOMENTARY_CLOSE_FOR_5_SEC = 2,
    }
}
