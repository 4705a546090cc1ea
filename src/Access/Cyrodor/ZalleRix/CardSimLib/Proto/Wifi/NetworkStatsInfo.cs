/*
 * Describes a protobuf message wrapping a repeated list of StatsInfo records, one field-1 record
 * per entry. Each record carries two address byte arrays, sent and received packet counts, a port
 * and a flag. Every scalar uses a nullable backing field: the getter returns 0 or false when
 * unset, the setter marks it present, ShouldSerialize reports presence so protobuf-net writes only
 * set fields, and Reset returns the field to unset. Unknown fields of both the outer and the
 * nested message are kept in their own extension objects.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
    [global::ProtoBuf.ProtoContract()]
    public class NetworkStatsInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// A get-only auto-property with an initializer, so the list exists from construction.
        /// protobuf-net appends decoded StatsInfo items to it rather than assigning a new list, and
        /// an empty list writes no field-1 records.
        /// </summary>
        [ProtoMember(1, Name = @"networkStatsInfo")]
        public List<StatsInfo> networkStatsInfoes{ get; } = new List<StatsInfo>();

        [global::ProtoBuf.ProtoContract()]
        public class StatsInfo : global::ProtoBuf.IExtensible
        {
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
          }

          private byte[] __pbn__hostIpV4Address;
          [global::ProtoBuf.ProtoMember(1)]
          public byte[] hostIpV4Address
          {
            get { return __pbn__hostIpV4Address; }
            set { __pbn__hostIpV4Address = value; }
          }
          public bool ShouldSerializehostIpV4Address()
          {
            return __pbn__hostIpV4Address != null;
          }
          public void ResethostIpV4Address()
          {
            __pbn__hostIpV4Address = null;
          }

          private byte[] __pbn__hostIpV6Address;
          [global::ProtoBuf.ProtoMember(2)]
          public byte[] hostIpV6Address
          {
            get { return __pbn__hostIpV6Address; }
            set { __pbn__hostIpV6Address = value; }
          }
          public bool ShouldSerializehostIpV6Address()
          {
            return __pbn__hostIpV6Address != null;
          }
          public void ResethostIpV6Address()
          {
            __pbn__hostIpV6Address = null;
          }

          /// <summary>
          /// A uint maps to protobuf uint32, written as an unsigned varint of seven bits per byte.
          /// For example, 300 takes two bytes and 100 takes one.
          /// </summary>
          private uint? __pbn__numPacketSent;
          [global::ProtoBuf.ProtoMember(3)]
          public uint numPacketSent
          {
            get { return __pbn__numPacketSent ?? default(uint); }
            set { __pbn__numPacketSent = value; }
          }
          public bool ShouldSerializenumPacketSent()
          {
            return __pbn__numPacketSent != null;
          }
          public void ResetnumPacketSent()
          {
            __pbn__numPacketSent = null;
          }

          private uint? __pbn__numPacketReceived;
          [global::ProtoBuf.ProtoMember(4)]
          public uint numPacketReceived
          {
            get { return __pbn__numPacketReceived ?? default(uint); }
            set { __pbn__numPacketReceived = value; }
          }
          public bool ShouldSerializenumPacketReceived()
          {
            return __pbn__numPacketReceived != null;
          }
          public void ResetnumPacketReceived()
          {
            __pbn__numPacketReceived = null;
          }

          /// <summary>
          /// The property is capitalised while Name keeps the lower-case schema name. Only the
          /// number 5 identifies the field on the wire, so renaming the property leaves the
          /// encoding unchanged. Nothing here limits the value to a port range; it is any 32-bit
          /// unsigned number.
          /// </summary>
          private uint? __pbn__Port;
          [global::ProtoBuf.ProtoMember(5, Name = @"port")]
          public uint Port
          {
            get { return __pbn__Port ?? default(uint); }
            set { __pbn__Port = value; }
          }
          public bool ShouldSerializePort()
          {
            return __pbn__Port != null;
          }
          /// <summary>
          /// Clears presence only. The getter afterwards returns 0, the same as an explicit 0, but
          /// the field is left out of the next write.
          /// </summary>
          public void ResetPort()
          {
            __pbn__Port = null;
          }

          /// <summary>
          /// A bool? lets an explicitly set false still be written. After ResetisTlsCertificate the
          /// getter also reads false, but ShouldSerializeisTlsCertificate returns false and field 6
          /// is omitted.
          /// </summary>
          private bool? __pbn__isTlsCertificate;
          [global::ProtoBuf.ProtoMember(6)]
          public bool isTlsCertificate
          {
            get { return __pbn__isTlsCertificate ?? default(bool); }
            set { __pbn__isTlsCertificate = value; }
          }
          public bool ShouldSerializeisTlsCertificate()
          {
            return __pbn__isTlsCertificate != null;
          }
          public void ResetisTlsCertificate()
          {
            __pbn__isTlsCertificate = null;
          }
        }

    }
}
