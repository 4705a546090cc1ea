#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using Cyrodor.ZalleRix.CardSimLib.Proto.WalletWiegand;
namespace Cyrodor.ZalleRix.CardSimLib.Proto
{

    /// <summary>
    /// AppleVAS groups a VasKey sub-message (field 1) with two byte-array fields and one flag.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class AppleVAS : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds fields read from the wire whose numbers this class does not declare;
        /// GetExtensionObject creates it only when createIfMissing is true, so it stays null for
        /// messages with only known fields.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Explicit interface implementation, so this is reachable only through an IExtensible
        /// reference; protobuf-net calls it while reading and writing.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Name "key0" only sets the schema name, and the wire still uses number 1; there is no
        /// nullable or ShouldSerialize here, so a null Key0 is not written while any non-null
        /// VasKey, even one with no fields set, is written as an empty embedded message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"key0")]
        public AppleVAS.VasKey Key0 { get; set; }

        /// <summary>
        /// Byte arrays need no nullable wrapper because null already marks the unset state.
        /// </summary>
        private byte[] __pbn__VASCredentialKm;
        /// <summary>
        /// The setter stores the caller's array reference, so later changes to that array show up
        /// when the message is serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
        public byte[] VASCredentialKm
        {
            get { return __pbn__VASCredentialKm; }
            set { __pbn__VASCredentialKm = value; }
        }
        /// <summary>
        /// An empty array is non-null, so it counts as present and is written as a zero-length
        /// field 2; only null is skipped.
        /// </summary>
        public bool ShouldSerializeVASCredentialKm() => __pbn__VASCredentialKm != null;
        /// <summary>
        /// After reset the getter returns null and field 2 is left out of the next serialization.
        /// </summary>
        public void ResetVASCredentialKm() => __pbn__VASCredentialKm = null;

        private byte[] __pbn__merchantId;
        [global::ProtoBuf.ProtoMember(3)]
        public byte[] merchantId
        {
            get { return __pbn__merchantId; }
            set { __pbn__merchantId = value; }
        }
        /// <summary>
        /// merchantId follows the same null-means-absent rule as VASCredentialKm, on field 3.
        /// </summary>
        public bool ShouldSerializemerchantId() => __pbn__merchantId != null;
        public void ResetmerchantId() => __pbn__merchantId = null;

        /// <summary>
        /// bool? gives three states, null for unset, false and true; the public property alone
        /// cannot tell null from false.
        /// </summary>
        private bool? __pbn__moduleVasSupported;
        [global::ProtoBuf.ProtoMember(4)]
        public bool moduleVasSupported
        {
            // Example: a fresh instance reads false here while ShouldSerializemoduleVasSupported
            // returns false, so nothing is written; after moduleVasSupported = false the read is
            // still false but field 4 is written with value 0.
            get { return __pbn__moduleVasSupported ?? default(bool); }
            set { __pbn__moduleVasSupported = value; }
        }
        public bool ShouldSerializemoduleVasSupported() => __pbn__moduleVasSupported != null;
        /// <summary>
        /// Reset is the only way back to the unset state, since the setter takes a non-null bool.
        /// </summary>
        public void ResetmoduleVasSupported() => __pbn__moduleVasSupported = null;

        /// <summary>
        /// VasKey is carried inside AppleVAS as its Key0 field and holds two byte arrays under the
        /// same null-means-absent rule.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class VasKey : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// A separate extension store for the nested message, so undeclared fields inside Key0
            /// are kept apart from those of the outer AppleVAS.
            /// </summary>
            private global::ProtoBuf.IExtension __pbn__extensionData;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

            private byte[] __pbn__privateKey;

            /// <summary>
            /// Field 1 of VasKey; the class does not check the array's length or content.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1)]
            public byte[] privateKey
            {
                get { return __pbn__privateKey; }
                set { __pbn__privateKey = value; }
            }
            public bool ShouldSerializeprivateKey() => __pbn__privateKey != null;
            public void ResetprivateKey() => __pbn__privateKey = null;

            private byte[] __pbn__publicKeyHash;
            /// <summary>
            /// Field 2 of VasKey; nothing ties it to privateKey, so either may be set without the
            /// other.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2)]
            public byte[] publicKeyHash
            {
                get { return __pbn__publicKeyHash; }
                set { __pbn__publicKeyHash = value; }
            }
            public bool ShouldSerializepublicKeyHash() => __pbn__publicKeyHash != null;
            public void ResetpublicKeyHash() => __pbn__publicKeyHash = null;
        }
    }

    /// <summary>
    /// CardPollerConfig holds a repeated list of CardPoller entries on field 1 plus one flag on
    /// field 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class CardPollerConfig : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The list must exist before reading because the property has no setter: protobuf-net
        /// appends each incoming field-1 entry to this instance.
        /// </summary>
        public CardPollerConfig() => this.cardPollers = new global::System.Collections.Generic.List<CardPoller>();

        /// <summary>
        /// Entries keep the order in which they were read or added, duplicates are kept, and an
        /// empty list writes nothing for field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<CardPoller> cardPollers { get; }

        /// <summary>
        /// One poller entry, made of a type on field 1 and a window value on field 2.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class CardPoller : global::ProtoBuf.IExtensible
        {
            private global::ProtoBuf.IExtension __pbn__extensionData;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

            /// <summary>
            /// Nullable so an unset type can be told apart from one explicitly set to
            /// PollerTypeUnknown.
            /// </summary>
            private CardPollerConfig.PollerType? __pbn__Type;
            [global::ProtoBuf.ProtoMember(1, Name = @"type", IsRequired = false)]
            [global::System.ComponentModel.DefaultValue(CardPollerConfig.PollerType.PollerTypeUnknown)]
            public CardPollerConfig.PollerType Type
            {
                // Unset reads as PollerTypeUnknown (65535) rather than 0; no PollerType member has
                // the value 0, so default(PollerType) would not be a named member.
                get { return __pbn__Type ?? CardPollerConfig.PollerType.PollerTypeUnknown; }
                set { __pbn__Type = value; }
            }
            /// <summary>
            /// Example: new CardPoller().Type reads PollerTypeUnknown and ShouldSerializeType is
            /// false, so field 1 is omitted; after Type = PollerType.CardHfCsn it is written as 2.
            /// </summary>
            public bool ShouldSerializeType() => __pbn__Type != null;
            public void ResetType() => __pbn__Type = null;

            private uint? __pbn__pollWindow;
            [global::ProtoBuf.ProtoMember(2)]
            public uint pollWindow
            {
                // An unset window reads as 0, the same as an explicit 0; ShouldSerializepollWindow
                // tells them apart.
                get { return __pbn__pollWindow ?? default(uint); }
                set { __pbn__pollWindow = value; }
            }
            public bool ShouldSerializepollWindow() => __pbn__pollWindow != null;
            public void ResetpollWindow() => __pbn__pollWindow = null;

        }

        /// <summary>
        /// Wire values of the poller type; each ProtoEnum Name is the schema name only and does not
        /// change the number written.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public enum PollerType
        {
            /// <summary>
            /// The unknown value 65535 is written as a three-byte varint, while the named types run
            /// from 1 to 13 and take one byte each.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"POLLER_TYPE_UNKNOWN")]
            PollerTypeUnknown = 65535,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_LF_FSK_FARPOINTE2")]
            CardLfFskFarpointe2 = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_HF_CSN")]
            CardHfCsn = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_HF_VAS")]
            CardHfVas = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_HF_DESFIRE")]
            CardHfDesfire = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_HF_ICLASS")]
            CardHfIclass = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_LF_ASK_CASI_RUSCO")]
            CardLfAskCasiRusco = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_LF_PSK")]
            CardLfPsk = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_LF_FSK_HID_PROX")]
            CardLfFskHidProx = 8,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_HF_ICLASS_SIO_PROCESSOR")]
            CardHfIclassSioProcessor = 9,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_HF_PIV_CCURE")]
            CardHfPivCcure = 10,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_HF_DESFIRE_HCE")]
            CardHfDesfireHce = 11,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_HF_ISO15693_CSN")]
            CardHfIso15693Csn = 12,
            [global::ProtoBuf.ProtoEnum(Name = @"CARD_HF_DESFIRE_FIDO")]
            CardHfDesfireFido = 13
        }


        /// <summary>
        /// This flag belongs to CardPollerConfig itself, not to each CardPoller, and sits on field
        /// 2 next to the list on field 1.
        /// </summary>
        private bool? __pbn__checkForDualCardPriority;
        [global::ProtoBuf.ProtoMember(2)]
        public bool checkForDualCardPriority
        {
            get { return __pbn__checkForDualCardPriority ?? default(bool); }
            set { __pbn__checkForDualCardPriority = value; }
        }
        public bool ShouldSerializecheckForDualCardPriority() => __pbn__checkForDualCardPriority != null;
        /// <summary>
        /// Reset clears only this flag; the cardPollers list has no reset and is emptied through
        /// its List methods.
        /// </summary>
        public void ResetcheckForDualCardPriority() => __pbn__checkForDualCardPriority = null;
    }
    /// <summary>
    /// SecurityConfig pairs three flags with three byte arrays on fields 1 to 6; the class keeps no
    /// link between a flag and any array.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SecurityConfig : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means unset; the class does not check the array's length.
        /// </summary>
        private byte[] __pbn__i2cTransportKey;
        [global::ProtoBuf.ProtoMember(1)]
        public byte[] i2cTransportKey
        {
            get { return __pbn__i2cTransportKey; }
            set { __pbn__i2cTransportKey = value; }
        }
        public bool ShouldSerializei2cTransportKey() => __pbn__i2cTransportKey != null;
        public void Reseti2cTransportKey() => __pbn__i2cTransportKey = null;

        /// <summary>
        /// Like every bool here, false and unset read the same, and ShouldSerializewifiI2cEncrypted
        /// tells them apart.
        /// </summary>
        private bool? __pbn__wifiI2cEncrypted;
        [global::ProtoBuf.ProtoMember(2)]
        public bool wifiI2cEncrypted
        {
            get { return __pbn__wifiI2cEncrypted ?? default(bool); }
            set { __pbn__wifiI2cEncrypted = value; }
        }
        public bool ShouldSerializewifiI2cEncrypted() => __pbn__wifiI2cEncrypted != null;
        public void ResetwifiI2cEncrypted() => __pbn__wifiI2cEncrypted = null;

        /// <summary>
        /// Field 3; setting it does not change wifiConfigEncrypted, which is the separate field 4.
        /// </summary>
        private byte[] __pbn__wifiEncryptedConfigKey;
        [global::ProtoBuf.ProtoMember(3)]
        public byte[] wifiEncryptedConfigKey
        {
            get { return __pbn__wifiEncryptedConfigKey; }
            set { __pbn__wifiEncryptedConfigKey = value; }
        }
        public bool ShouldSerializewifiEncryptedConfigKey() => __pbn__wifiEncryptedConfigKey != null;
        public void ResetwifiEncryptedConfigKey() => __pbn__wifiEncryptedConfigKey = null;

        /// <summary>
        /// Field 4; an explicit true or false is written, only the unset state is omitted.
        /// </summary>
        private bool? __pbn__wifiConfigEncrypted;
        [global::ProtoBuf.ProtoMember(4)]
        public bool wifiConfigEncrypted
        {
            get { return __pbn__wifiConfigEncrypted ?? default(bool); }
            set { __pbn__wifiConfigEncrypted = value; }
        }
        public bool ShouldSerializewifiConfigEncrypted() => __pbn__wifiConfigEncrypted != null;
        public void ResetwifiConfigEncrypted() => __pbn__wifiConfigEncrypted = null;

        /// <summary>
        /// Field 5, with the same three-state nullable pattern as the other flags.
        /// </summary>
        private bool? __pbn__helperI2cEncrypted;
        [global::ProtoBuf.ProtoMember(5)]
        public bool helperI2cEncrypted
        {
            get { return __pbn__helperI2cEncrypted ?? default(bool); }
            set { __pbn__helperI2cEncrypted = value; }
        }
        public bool ShouldSerializehelperI2cEncrypted() => __pbn__helperI2cEncrypted != null;
        public void ResethelperI2cEncrypted() => __pbn__helperI2cEncrypted = null;

        /// <summary>
        /// Field 6; an empty array is still written, only null is omitted.
        /// </summary>
        private byte[] __pbn__helperEncryptedConfigKey;
        [global::ProtoBuf.ProtoMember(6)]
        public byte[] helperEncryptedConfigKey
        {
            get { return __pbn__helperEncryptedConfigKey; }
            set { __pbn__helperEncryptedConfigKey = value; }
        }
        public bool ShouldSerializehelperEncryptedConfigKey() => __pbn__helperEncryptedConfigKey != null;
        public void ResethelperEncryptedConfigKey() => __pbn__helperEncryptedConfigKey = null;
    }
    /// <summary>
    /// CustomerDeviceNumber pairs a credential format on field 1 with a byte-array number on field
    /// 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class CustomerDeviceNumber : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as CredentialFormatUnknown, the same member the DefaultValue attribute
        /// names.
        /// </summary>
        private CredentialFormat? __pbn__credentialFormat;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(CredentialFormat.CredentialFormatUnknown)]
        public CredentialFormat credentialFormat
        {
            get { return __pbn__credentialFormat ?? CredentialFormat.CredentialFormatUnknown; }
            set { __pbn__credentialFormat = value; }
        }
        public bool ShouldSerializecredentialFormat() => __pbn__credentialFormat != null;
        public void ResetcredentialFormat() => __pbn__credentialFormat = null;

        /// <summary>
        /// The array is stored as given; null means absent and field 2 is omitted.
        /// </summary>
        private byte[] __pbn__customerDeviceWiegandNumber;
        [global::ProtoBuf.ProtoMember(2)]
        public byte[] customerDeviceWiegandNumber
        {
            get { return __pbn__customerDeviceWiegandNumber; }
            set { __pbn__customerDeviceWiegandNumber = value; }
        }
        public bool ShouldSerializecustomerDeviceWiegandNumber() => __pbn__customerDeviceWiegandNumber != null;
        public void ResetcustomerDeviceWiegandNumber() => __pbn__customerDeviceWiegandNumber = null;
    }

    /// <summary>
    /// HelperLeashingConfig carries four uint settings on fields 1 to 4, each reading 0 when unset.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class HelperLeashingConfig : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Any uint is accepted; the class sets no relation between minActivationRange and
        /// maxActivationRange.
        /// </summary>
        private uint? __pbn__minActivationRange;
        [global::ProtoBuf.ProtoMember(1)]
        public uint minActivationRange
        {
            get { return __pbn__minActivationRange ?? default(uint); }
            set { __pbn__minActivationRange = value; }
        }
        public bool ShouldSerializeminActivationRange() => __pbn__minActivationRange != null;
        public void ResetminActivationRange() => __pbn__minActivationRange = null;

        /// <summary>
        /// Field 2; reading 0 does not show whether the value was set,
        /// ShouldSerializemaxActivationRange does.
        /// </summary>
        private uint? __pbn__maxActivationRange;
        [global::ProtoBuf.ProtoMember(2)]
        public uint maxActivationRange
        {
            get { return __pbn__maxActivationRange ?? default(uint); }
            set { __pbn__maxActivationRange = value; }
        }
        public bool ShouldSerializemaxActivationRange() => __pbn__maxActivationRange != null;
        public void ResetmaxActivationRange() => __pbn__maxActivationRange = null;

        /// <summary>
        /// An explicit 0 is written on the wire while an unset value is not, though both read as 0.
        /// </summary>
        private uint? __pbn__credentialTimeout;
        [global::ProtoBuf.ProtoMember(3)]
        public uint credentialTimeout
        {
            get { return __pbn__credentialTimeout ?? default(uint); }
            set { __pbn__credentialTimeout = value; }
        }
        public bool ShouldSerializecredentialTimeout() => __pbn__credentialTimeout != null;
        public void ResetcredentialTimeout() => __pbn__credentialTimeout = null;

        /// <summary>
        /// Field 4, same pattern; Reset makes the getter return 0 and drops the field from output.
        /// </summary>
        private uint? __pbn__scanCycle;
        [global::ProtoBuf.ProtoMember(4)]
        public uint scanCycle
        {
            get { return __pbn__scanCycle ?? default(uint); }
            set { __pbn__scanCycle = value; }
        }
        public bool ShouldSerializescanCycle() => __pbn__scanCycle != null;
        public void ResetscanCycle() => __pbn__scanCycle = null;
    }

    /// <summary>
    /// St25rConfiguration holds two uint levels on fields 1 and 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class St25rConfiguration : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// No range check; values are written as varints, so numbers below 128 take one byte.
        /// </summary>
        private uint? __pbn__rfoAmModLevel;
        [global::ProtoBuf.ProtoMember(1)]
        public uint rfoAmModLevel
        {
            get { return __pbn__rfoAmModLevel ?? default(uint); }
            set { __pbn__rfoAmModLevel = value; }
        }
        public bool ShouldSerializerfoAmModLevel() => __pbn__rfoAmModLevel != null;
        public void ResetrfoAmModLevel() => __pbn__rfoAmModLevel = null;

        /// <summary>
        /// The property, ShouldSerializerfoNormlLevel and ResetrfoNormlLevel share this spelling,
        /// and protobuf-net matches them by name, so renaming one without the others breaks
        /// presence tracking.
        /// </summary>
        private uint? __pbn__rfoNormlLevel;
        [global::ProtoBuf.ProtoMember(2)]
        public uint rfoNormlLevel
        {
            get { return __pbn__rfoNormlLevel ?? default(uint); }
            set { __pbn__rfoNormlLevel = value; }
        }
        public bool ShouldSerializerfoNormlLevel() => __pbn__rfoNormlLevel != null;
        public void ResetrfoNormlLevel() => __pbn__rfoNormlLevel = null;
    }

    /// <summary>
    /// CredentialOutputFormatConfig maps one credential type on field 1 to one output format on
    /// field 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class CredentialOutputFormatConfig : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as CredentialType.CdtUnknown; ShouldSerializecredentialType tells that apart
        /// from an explicit CdtUnknown.
        /// </summary>
        private CredentialType? __pbn__credentialType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(CredentialType.CdtUnknown)]
        public CredentialType credentialType
        {
            get { return __pbn__credentialType ?? CredentialType.CdtUnknown; }
            set { __pbn__credentialType = value; }
        }
        public bool ShouldSerializecredentialType() => __pbn__credentialType != null;
        public void ResetcredentialType() => __pbn__credentialType = null;

        /// <summary>
        /// Same nullable-enum pattern, falling back to CredentialFormatUnknown.
        /// </summary>
        private CredentialFormat? __pbn__credentialOutputFormat;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(CredentialFormat.CredentialFormatUnknown)]
        public CredentialFormat credentialOutputFormat
        {
            get { return __pbn__credentialOutputFormat ?? CredentialFormat.CredentialFormatUnknown; }
            set { __pbn__credentialOutputFormat = value; }
        }
        public bool ShouldSerializecredentialOutputFormat() => __pbn__credentialOutputFormat != null;
        public void ResetcredentialOutputFormat() => __pbn__credentialOutputFormat = null;
    }
    /// <summary>
    /// RssiTable holds a byte array and two uint values on fields 1 to 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class RssiTable : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The class does not interpret or check the table's bytes; null means absent.
        /// </summary>
        private byte[] __pbn__iosTable;
        [global::ProtoBuf.ProtoMember(1)]
        public byte[] iosTable
        {
            get { return __pbn__iosTable; }
            set { __pbn__iosTable = value; }
        }
        public bool ShouldSerializeiosTable() => __pbn__iosTable != null;
        public void ResetiosTable() => __pbn__iosTable = null;

        /// <summary>
        /// Unsigned, so it cannot hold a negative value; unset reads 0.
        /// </summary>
        private uint? __pbn__androidDelta;
        [global::ProtoBuf.ProtoMember(2)]
        public uint androidDelta
        {
            get { return __pbn__androidDelta ?? default(uint); }
            set { __pbn__androidDelta = value; }
        }
        public bool ShouldSerializeandroidDelta() => __pbn__androidDelta != null;
        public void ResetandroidDelta() => __pbn__androidDelta = null;

        private uint? __pbn__externalAntennaGain;
        [global::ProtoBuf.ProtoMember(3)]
        public uint externalAntennaGain
        {
            get { return __pbn__externalAntennaGain ?? default(uint); }
            set { __pbn__externalAntennaGain = value; }
        }
        public bool ShouldSerializeexternalAntennaGain() => __pbn__externalAntennaGain != null;
        public void ResetexternalAntennaGain() => __pbn__externalAntennaGain = null;
    }
    /// <summary>
    /// KeypadConfig holds output, backlight and PIN settings on fields 1 to 8; OperatingMode is
    /// declared inside this class, the other enums it uses are not.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class KeypadConfig : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as KeypadDataFormat.FormatUnknown.
        /// </summary>
        private KeypadDataFormat? __pbn__outputFormat;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(KeypadDataFormat.FormatUnknown)]
        public KeypadDataFormat outputFormat
        {
            get { return __pbn__outputFormat ?? KeypadDataFormat.FormatUnknown; }
            set { __pbn__outputFormat = value; }
        }
        public bool ShouldSerializeoutputFormat() => __pbn__outputFormat != null;
        public void ResetoutputFormat() => __pbn__outputFormat = null;

        /// <summary>
        /// Unset reads as BlModeUnknown, the same member the DefaultValue attribute names.
        /// </summary>
        private BackLightMode? __pbn__backLightMode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(BackLightMode.BlModeUnknown)]
        public BackLightMode backLightMode
        {
            get { return __pbn__backLightMode ?? BackLightMode.BlModeUnknown; }
            set { __pbn__backLightMode = value; }
        }
        public bool ShouldSerializebackLightMode() => __pbn__backLightMode != null;
        public void ResetbackLightMode() => __pbn__backLightMode = null;

        /// <summary>
        /// Any uint is accepted; the class does not check it against anything.
        /// </summary>
        private uint? __pbn__pinMaxDigit;
        [global::ProtoBuf.ProtoMember(3)]
        public uint pinMaxDigit
        {
            get { return __pbn__pinMaxDigit ?? default(uint); }
            set { __pbn__pinMaxDigit = value; }
        }
        public bool ShouldSerializepinMaxDigit() => __pbn__pinMaxDigit != null;
        public void ResetpinMaxDigit() => __pbn__pinMaxDigit = null;

        /// <summary>
        /// pinEntryTimeout, pinRetentionTimeout and pinAckBeepDuration are stored as plain uint
        /// values; this class sets no unit for them.
        /// </summary>
        private uint? __pbn__pinEntryTimeout;
        [global::ProtoBuf.ProtoMember(4)]
        public uint pinEntryTimeout
        {
            get { return __pbn__pinEntryTimeout ?? default(uint); }
            set { __pbn__pinEntryTimeout = value; }
        }
        public bool ShouldSerializepinEntryTimeout() => __pbn__pinEntryTimeout != null;
        public void ResetpinEntryTimeout() => __pbn__pinEntryTimeout = null;

        private uint? __pbn__pinRetentionTimeout;
        [global::ProtoBuf.ProtoMember(5)]
        public uint pinRetentionTimeout
        {
            get { return __pbn__pinRetentionTimeout ?? default(uint); }
            set { __pbn__pinRetentionTimeout = value; }
        }
        public bool ShouldSerializepinRetentionTimeout() => __pbn__pinRetentionTimeout != null;
        public void ResetpinRetentionTimeout() => __pbn__pinRetentionTimeout = null;

        private uint? __pbn__pinAckBeepDuration;
        [global::ProtoBuf.ProtoMember(6)]
        public uint pinAckBeepDuration
        {
            get { return __pbn__pinAckBeepDuration ?? default(uint); }
            set { __pbn__pinAckBeepDuration = value; }
        }
        public bool ShouldSerializepinAckBeepDuration() => __pbn__pinAckBeepDuration != null;
        public void ResetpinAckBeepDuration() => __pbn__pinAckBeepDuration = null;

        /// <summary>
        /// As in PollerType, the unknown member is 65535 and the real modes start at 1, so 0 names
        /// no member.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public enum OperatingMode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"OPERATING_MODE_UNKNOWN")]
            OperatingModeUnknown = 65535,
            [global::ProtoBuf.ProtoEnum(Name = @"TRANSMIT_EACH_KEY")]
            TransmitEachKey = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"TRANSMIT_COMPLETE_PIN")]
            TransmitCompletePin = 2
        }

        /// <summary>
        /// Unset reads as OperatingModeUnknown; example: after operatingMode = TransmitCompletePin,
        /// field 7 is written with value 2.
        /// </summary>
        private KeypadConfig.OperatingMode? __pbn__operatingMode;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(KeypadConfig.OperatingMode.OperatingModeUnknown)]
        public KeypadConfig.OperatingMode operatingMode
        {
            get { return __pbn__operatingMode ?? KeypadConfig.OperatingMode.OperatingModeUnknown; }
            set { __pbn__operatingMode = value; }
        }
        public bool ShouldSerializeoperatingMode() => __pbn__operatingMode != null;
        public void ResetoperatingMode() => __pbn__operatingMode = null;

        /// <summary>
        /// Field 8, same uint pattern; reads 0 when unset and is written only after a set.
        /// </summary>
        private uint? __pbn__backLightDutyCycle;
        [global::ProtoBuf.ProtoMember(8)]
        public uint backLightDutyCycle
        {
            get { return __pbn__backLightDutyCycle ?? default(uint); }
            set { __pbn__backLightDutyCycle = value; }
        }
        public bool ShouldSerializebackLightDutyCycle() => __pbn__backLightDutyCycle != null;
        public void ResetbackLightDutyCycle() => __pbn__backLightDutyCycle = null;

    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
