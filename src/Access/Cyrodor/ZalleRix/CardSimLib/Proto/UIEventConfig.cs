/*
 * Protobuf-net message contract that holds a list of UI patterns, each pairing an event type with
 * LED patterns, a total LED sequence time and a buzzer pattern. Optional scalars sit in nullable
 * backing fields, so the serializer writes them only once they have been set, while their getters
 * fall back to defaults.
 */
using sys = System;
using System.Collections.Generic;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
    [global::ProtoBuf.ProtoContract()]
    public class UIEventConfig : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract()]
        public class UIPattern : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Null means unset: the getter then returns EventUiUnknown and field 1 is left out.
            /// </summary>
            private EventUI? __pbn__eventType;
            [global::ProtoBuf.ProtoMember(1)]
            [global::System.ComponentModel.DefaultValue(EventUI.EventUiUnknown)]
            public EventUI eventType
            {
                get { return __pbn__eventType ?? EventUI.EventUiUnknown; }
                set { __pbn__eventType = value; }
            }
            /// <summary>
            /// protobuf-net calls ShouldSerialize plus the property name to decide whether to write
            /// the field.
            /// </summary>
            public bool ShouldSerializeeventType() => __pbn__eventType != null;
            public void ReseteventType() => __pbn__eventType = null;

            /// <summary>
            /// The list is get-only and never null, so deserialization appends into it.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2)]
            public List<LedPattern> ledPatterns { get; } = new List<LedPattern>();

            private uint? __pbn__ledSequenceTotalTime;
            [global::ProtoBuf.ProtoMember(3)]
            public uint ledSequenceTotalTime
            {
                // When unset this reads as 0, but an explicitly set 0 is still serialized.
                get { return __pbn__ledSequenceTotalTime ?? default; }
                set { __pbn__ledSequenceTotalTime = value; }
            }
            public bool ShouldSerializeledSequenceTotalTime() => __pbn__ledSequenceTotalTime != null;
            public void ResetledSequenceTotalTime() => __pbn__ledSequenceTotalTime = null;

            [global::ProtoBuf.ProtoMember(4)]
            public BuzzerPattern buzzerPattern { get; set; }

            /// <summary>
            /// Lazily created store for fields outside this contract.
            /// </summary>
            private global::ProtoBuf.IExtension __pbn__extensionData;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1)]
        public List<UIPattern> uiPatterns { get; } = new List<UIPattern>();
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
