/*
 * Declares protobuf-net message contracts for a presence-sensor configuration and for a record of
 * three byte arrays, mapping each property to a numbered field. Scalar fields keep a nullable
 * backing field so that "never set" differs from "set to the default". The getter falls back to
 * the default, ShouldSerializeX reports whether the field is present, and ResetX makes it absent
 * again. Nested messages are plain reference properties that stay null unless assigned or read
 * from the wire, and each class holds an IExtensible extension object for fields this contract
 * does not declare.
 */
using global::System;
using global::System.Collections.Generic;
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
    /// <summary>
    /// Top-level sensor message; fields 1–11 are the wire identity, so renumbering or reusing a
    /// number breaks compatibility with data already encoded.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PresentSensorConfig : IExtensible
    {
        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject when createIfMissing is true;
        /// protobuf-net keeps unrecognised field numbers here so they can be written back out.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means the field was absent; the property alone cannot tell absent from false, so
        /// use ShouldSerializeEnabled for that.
        /// </summary>
        private bool? __pbn__Enabled;
        [global::ProtoBuf.ProtoMember(1, Name = @"enabled")]
        public bool Enabled
        {
            // Example: a fresh instance reads false here, yet ShouldSerializeEnabled is false and
            // nothing is written; after Enabled = false the same false is written to the wire.
            get => __pbn__Enabled ?? default;
            set => __pbn__Enabled = value;
        }
        /// <summary>
        /// protobuf-net looks for ShouldSerialize plus the property name, so these method names
        /// must track the property names exactly, including their lower-case starts.
        /// </summary>
        public bool ShouldSerializeEnabled() => __pbn__Enabled != null;
        /// <summary>
        /// Clearing to null both hides the value from serialization and makes the getter fall back
        /// to default.
        /// </summary>
        public void ResetEnabled() => __pbn__Enabled = null;
        /// <summary>
        /// Same presence pattern as Enabled: unset reads as 0 and is omitted when serializing.
        /// </summary>
        private uint? __pbn__blePickupRange;
        [global::ProtoBuf.ProtoMember(2)]
        public uint blePickupRange
        {
            get => __pbn__blePickupRange ?? default;
            set => __pbn__blePickupRange = value;
        }

        public bool ShouldSerializeblePickupRange() => __pbn__blePickupRange != null;
        public void ResetblePickupRange() => __pbn__blePickupRange = null;

        /// <summary>
        /// Message-typed members carry no ShouldSerialize method; a null reference is simply not
        /// written, so readers must null-check these after deserializing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
        public DetectActionConfig detectActionConfig { get; set; }

        [global::ProtoBuf.ProtoMember(4)]
        public EnterDetectTypeConfig enterDetectTypeConfig { get; set; }

        [global::ProtoBuf.ProtoMember(5)]
        public SensorGridConfig gridConfig { get; set; }

        [global::ProtoBuf.ProtoMember(6)]
        public ContinuousPresentDetectTypeConfig continuousPresentConfig { get; set; }

        /// <summary>
        /// Unset reads as 0, which callers cannot tell from an explicit 0 without
        /// ShouldSerializeforceAuthDistanceMm.
        /// </summary>
        private uint? __pbn__forceAuthDistanceMm;
        [global::ProtoBuf.ProtoMember(7)]
        public uint forceAuthDistanceMm
        {
            get => __pbn__forceAuthDistanceMm ?? default;
            set => __pbn__forceAuthDistanceMm = value;
        }
        public bool ShouldSerializeforceAuthDistanceMm() => __pbn__forceAuthDistanceMm != null;
        public void ResetforceAuthDistanceMm() => __pbn__forceAuthDistanceMm = null;

        /// <summary>
        /// May be null when the sender did not include field 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8)]
        public InactiveDetectConfig inactiveDetectConfig { get; set; }

        [global::ProtoBuf.ProtoMember(9)]
        public BackgroundConfig backgroundConfig { get; set; }

        /// <summary>
        /// The enum getter falls back to SensorSensitiveUNKNOWN rather than default, though both
        /// are the value 0.
        /// </summary>
        private PresentSensorConfig.SensorSensitive? __pbn__sensorSensitive;
        [global::ProtoBuf.ProtoMember(10)]
        [global::System.ComponentModel.DefaultValue(PresentSensorConfig.SensorSensitive.SensorSensitiveUNKNOWN)]
        public PresentSensorConfig.SensorSensitive sensorSensitive
        {
            get => __pbn__sensorSensitive ?? PresentSensorConfig.SensorSensitive.SensorSensitiveUNKNOWN;
            set => __pbn__sensorSensitive = value;
        }
        /// <summary>
        /// Presence again depends on the backing field, so an explicit SensorSensitiveUNKNOWN is
        /// still written while an unset one is not.
        /// </summary>
        public bool ShouldSerializesensorSensitive() => __pbn__sensorSensitive != null;
        public void ResetsensorSensitive() => __pbn__sensorSensitive = null;

        [global::ProtoBuf.ProtoMember(11)]
        public LeftRightDetectTypeConfig leftRightDetectTypeConfig { get; set; }

        /// <summary>
        /// Nested message for field 4; its single field uses the same nullable-presence pattern as
        /// the parent.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class EnterDetectTypeConfig : IExtensible
        {
            private IExtension __pbn__extensionData;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

            /// <summary>
            /// Unset reads as 0; ShouldSerializedetectMotionThresholdMm separates that from an
            /// explicit 0.
            /// </summary>
            private uint? __pbn__detectMotionThresholdMm;
            [global::ProtoBuf.ProtoMember(1)]
            public uint detectMotionThresholdMm
            {
                get => __pbn__detectMotionThresholdMm ?? default;
                set => __pbn__detectMotionThresholdMm = value;
            }
            public bool ShouldSerializedetectMotionThresholdMm() => __pbn__detectMotionThresholdMm != null;
            public void ResetdetectMotionThresholdMm() => __pbn__detectMotionThresholdMm = null;
        }

        /// <summary>
        /// Nested message for field 6, holding one optional millisecond value.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class ContinuousPresentDetectTypeConfig : IExtensible
        {
            private IExtension __pbn__extensionData;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

            private uint? __pbn__presentTimeMs;
            [global::ProtoBuf.ProtoMember(1)]
            public uint presentTimeMs
            {
                get => __pbn__presentTimeMs ?? default;
                set => __pbn__presentTimeMs = value;
            }
            public bool ShouldSerializepresentTimeMs() => __pbn__presentTimeMs != null;
            public void ResetpresentTimeMs() => __pbn__presentTimeMs = null;
        }

        /// <summary>
        /// Nested message for field 11, holding one optional distance value.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class LeftRightDetectTypeConfig : IExtensible
        {
            private IExtension __pbn__extensionData;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

            private uint? __pbn__detectRangeMm;
            [global::ProtoBuf.ProtoMember(1)]
            public uint detectRangeMm
            {
                get => __pbn__detectRangeMm ?? default;
                set => __pbn__detectRangeMm = value;
            }
            public bool ShouldSerializedetectRangeMm() => __pbn__detectRangeMm != null;
            public void ResetdetectRangeMm() => __pbn__detectRangeMm = null;
        }

        /// <summary>
        /// Nested message for field 8 with two independent optional values; either can be present
        /// without the other.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class InactiveDetectConfig : IExtensible
        {
            private IExtension __pbn__extensionData;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

            private uint? __pbn__distanceMm;
            [global::ProtoBuf.ProtoMember(1)]
            public uint distanceMm
            {
                get => __pbn__distanceMm ?? default;
                set => __pbn__distanceMm = value;
            }
            public bool ShouldSerializedistanceMm() => __pbn__distanceMm != null;
            public void ResetdistanceMm() => __pbn__distanceMm = null;

            /// <summary>
            /// Each field is tracked separately, so setting distanceMm alone leaves timeoutSeconds
            /// absent and reading as 0.
            /// </summary>
            private uint? __pbn__timeoutSeconds;
            [global::ProtoBuf.ProtoMember(2)]
            public uint timeoutSeconds
            {
                get => __pbn__timeoutSeconds ?? default;
                set => __pbn__timeoutSeconds = value;
            }
            public bool ShouldSerializetimeoutSeconds() => __pbn__timeoutSeconds != null;
            public void ResettimeoutSeconds() => __pbn__timeoutSeconds = null;
        }

        /// <summary>
        /// Serialized by number; the ProtoEnum names are the schema-side names. Value 0 is the
        /// fallback when no value is known.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public enum DetectActionType
        {
            [global::ProtoBuf.ProtoEnum(Name = @"DetectType_UNKNOWN")]
            DetectTypeUNKNOWN = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"DetectType_PRESENT")]
            DetectTypePRESENT = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"DetectType_ENTER")]
            DetectTypeENTER = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"DetectType_EXIT")]
            DetectTypeEXIT = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"DetectType_CONTINUOUS_PRESENT")]
            DetectTypeCONTINUOUSPRESENT = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"DetectType_LEFT_TO_RIGHT")]
            DetectTypeLEFTTORIGHT = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"DetectType_RIGHT_TO_LEFT")]
            DetectTypeRIGHTTOLEFT = 6,
        }

        /// <summary>
        /// Nested message for field 3 holding a repeated list of action types.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class DetectActionConfig : IExtensible
        {
            private IExtension __pbn__extensionData;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

            /// <summary>
            /// Get-only and created up front, so it is never null; protobuf-net appends decoded
            /// items to this existing list, and an empty list writes nothing.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1)]
            public List<DetectActionType> actionTypes { get; } = new List<DetectActionType>();
        }

        /// <summary>
        /// Nested message for field 5 wrapping a repeated integer field.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class SensorGridConfig : IExtensible
        {
            private IExtension __pbn__extensionData;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

            /// <summary>
            /// Unlike actionTypes this array starts null and has no initializer, so code reading
            /// Grids must handle null as well as empty.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name=@"grid")]
            public int[] Grids { get; set; }
        }

        /// <summary>
        /// Nested message for field 9 with one optional flag.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class BackgroundConfig : IExtensible
        {
            private IExtension __pbn__extensionData;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

            /// <summary>
            /// Same presence pattern as the outer Enabled: unset reads false and is omitted.
            /// </summary>
            private bool? __pbn__Enabled;
            [global::ProtoBuf.ProtoMember(1, Name = @"enabled")]
            public bool Enabled
            {
                get => __pbn__Enabled ?? default;
                set => __pbn__Enabled = value;
            }
            public bool ShouldSerializeEnabled() => __pbn__Enabled != null;
            public void ResetEnabled() => __pbn__Enabled = null;
        }

        /// <summary>
        /// Value 0 doubles as the getter's fallback for sensorSensitive when the field is absent.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public enum SensorSensitive
        {
            [global::ProtoBuf.ProtoEnum(Name = @"SensorSensitive_UNKNOWN")]
            SensorSensitiveUNKNOWN = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"SensorSensitive_NORMAL")]
            SensorSensitiveNORMAL = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"SensorSensitive_HIGH")]
            SensorSensitiveHIGH = 2,
        }

    }

    /// <summary>
    /// Separate top-level message whose three fields are all byte arrays.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SamDetail : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Reference-typed bytes need no nullable wrapper; null itself marks the field absent.
        /// </summary>
        private byte[] __pbn__samAppletVersion;
        [global::ProtoBuf.ProtoMember(1)]
        public byte[] samAppletVersion
        {
            // Returns the stored array reference as-is, so callers that modify the returned bytes
            // change this message's content.
            get { return __pbn__samAppletVersion; }
            set { __pbn__samAppletVersion = value; }
        }
        /// <summary>
        /// An empty non-null array counts as present and is written as a zero-length field, unlike
        /// null.
        /// </summary>
        public bool ShouldSerializesamAppletVersion() => __pbn__samAppletVersion != null;
        public void ResetsamAppletVersion() => __pbn__samAppletVersion = null;

        private byte[] __pbn__samAppletUniqueId;
        [global::ProtoBuf.ProtoMember(2)]
        public byte[] samAppletUniqueId
        {
            get { return __pbn__samAppletUniqueId; }
            set { __pbn__samAppletUniqueId = value; }
        }
        public bool ShouldSerializesamAppletUniqueId() => __pbn__samAppletUniqueId != null;
        public void ResetsamAppletUniqueId() => __pbn__samAppletUniqueId = null;

        /// <summary>
        /// Follows the same null-means-absent rule as the other byte fields; ResetfastScpPubKey
        /// drops it from output.
        /// </summary>
        private byte[] __pbn__fastScpPubKey;
        [global::ProtoBuf.ProtoMember(3)]
        public byte[] fastScpPubKey
        {
            get { return __pbn__fastScpPubKey; }
            set { __pbn__fastScpPubKey = value; }
        }
        public bool ShouldSerializefastScpPubKey() => __pbn__fastScpPubKey != null;
        public void ResetfastScpPubKey() => __pbn__fastScpPubKey = null;
    }
}
