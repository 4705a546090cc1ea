/*
 * Protobuf message giving a routing level (uint, tag 1, declared with the schema name "level") and
 * a destination from the nested DestinationType enum (tag 2). Both use nullable backing fields, so
 * an unset value differs from zero. Getters return 0 or Unknown when unset, the ShouldSerialize
 * methods report presence, and the Reset methods clear it.
 */
namespace App.Ble {
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;
    
    #region RoutingMessage
    [ProtoContract()]
    public class RoutingMessage : IExtensible {
        private IExtension extensionObject;
        private uint? level;
        private global::App.Ble.RoutingMessage.DestinationType? destination;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [global::ProtoBuf.ProtoMember(1, Name = @"level")]
        public uint Level {
            get {
                return this.level.GetValueOrDefault();
            }
            set {
                this.level = value;
            }
        }
        
        public bool ShouldSerializeLevel() {
            return this.level != null;
        }
        
        public void ResetLevel() {
            this.level = null;
        }
        
        [global::ProtoBuf.ProtoMember(2)]
        [global::System.ComponentModel.DefaultValueAttribute(global::App.Ble.RoutingMessage.DestinationType.Unknown)]
        public global::App.Ble.RoutingMessage.DestinationType Destination {
            // An unset destination yields DestinationType value 0, which is Unknown.
            get {
                return this.destination.GetValueOrDefault();
            }
            set {
                this.destination = value;
            }
        }
        
        public bool ShouldSerializedestination() {
            return this.destination != null;
        }
        
        public void Resetdestination() {
            this.destination = null;
        }
        
        /// <summary>
        /// Values 0 to 2 map to the schema names in each ProtoEnum attribute; 0 is Unknown, which
        /// matches the DefaultValue attribute on Destination.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public enum DestinationType {
            
            [global::ProtoBuf.ProtoEnum(Name = @"DESTINATION_UNKNOWN")]
            Unknown = 0,
            
            [global::ProtoBuf.ProtoEnum(Name = @"CM")]
            Cm = 1,
            
            [global::ProtoBuf.ProtoEnum(Name = @"CDC")]
            Cdc = 2,
        }
    }
    #endregion
}
