using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.WalletWiegand
{
    /// <summary>
    /// The smart-credential request that the app sends to a reader to open a door
    /// (ApduCmd.CMD_SMART_CREDENTIAL_REQUEST).
    /// </summary>
    [ProtoContract()]
    public class CredentialCommand : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"credentialId")]
        public long credentialId { get; set; }

        [ProtoMember(2, Name = @"credentialFormat")]
        public CredentialFormat credentialFormat { get; set; }

        [ProtoMember(3, Name = @"credentialType")]
        public CredentialType credentialType { get; set; }

        [ProtoMember(4, Name = @"credentialData")]
        public byte[] credentialData { get; set; }

        [ProtoMember(5, Name = @"credentialDataSignature")]
        public byte[] credentialDataSignature { get; set; }

        [ProtoMember(6, Name = @"mediaCredentialOutputs")]
        public MediaCredentialOutput mediaCredentialOutputs { get; set; }

        [ProtoMember(7, Name = @"timestamp")]
        public long Timestamp { get; set; }

        [ProtoMember(8, Name = @"enabledForLeashingV3")]
        public bool enabledForLeashingV3 { get; set; }
    }

    /// <summary>
    /// What the reader does with a credential: answer only, or take it as a single command.
    /// </summary>
    [ProtoContract(Name = @"CredentialType")]
    public enum CredentialType
    {
        [ProtoEnum(Name = @"CdtUnknown")]
        CdtUnknown = 0,
        [ProtoEnum(Name = @"RESPONSE_ONLY")]
        RESPONSE_ONLY = 1,
        [ProtoEnum(Name = @"SINGLE_COMMAND")]
        SINGLE_COMMAND = 2,
    }

    /// <summary>
    /// The card format of a credential. CardFormat.ToCredentialCommandFormat parses a card format's
    /// type name, with spaces and hyphens removed, into these names; an unknown name is
    /// CredentialFormatUnknown.
    /// </summary>
    [ProtoContract(Name = @"CredentialFormat")]
    public enum CredentialFormat
    {
        [ProtoEnum(Name = @"CredentialFormatUnknown")]
        CredentialFormatUnknown = 0,
        [ProtoEnum(Name = @"MIFAREClassic1k")]
        MIFAREClassic1k = 1,
        [ProtoEnum(Name = @"MIFAREClassic4k")]
        MIFAREClassic4k = 2,
        [ProtoEnum(Name = @"MIFAREClassicEV11K")]
        MIFAREClassicEV11K = 3,
        [ProtoEnum(Name = @"MIFAREClassicEV14K")]
        MIFAREClassicEV14K = 4,
        [ProtoEnum(Name = @"MIFAREClassic256bytes")]
        MIFAREClassic256bytes = 5,
        [ProtoEnum(Name = @"MIFAREClassic16k")]
        MIFAREClassic16k = 6,
        [ProtoEnum(Name = @"PKI")]
        PKI = 7,
        [ProtoEnum(Name = @"DESFire")]
        DESFire = 8,
    }
}
