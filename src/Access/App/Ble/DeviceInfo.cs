/*
 * Protobuf message describing a device: three optional uint fields at tags 1 to 3 and an optional
 * string at tag 4. Each field is kept in a nullable backing field, so an unset value differs from
 * 0 or from any string. Getters substitute a default, the ShouldSerialize methods report whether a
 * value was stored, and the Reset methods clear it back to unset.
 */
namespace App.Ble {
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;
    
    #region DeviceInfo
    [ProtoContract()]
    public class DeviceInfo : IExtensible {
        private IExtension extensionObject;
        private uint? deviceId;
        private uint? revisionId;
        private uint? moduleType;
        private string driverVersion;
        /// <summary>
        /// Lazily creates the extension store that protobuf-net uses to keep fields this class does
        /// not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [global::ProtoBuf.ProtoMember(1)]
        public uint DeviceId {
            get {
                return this.deviceId.GetValueOrDefault();
            }
            set {
                this.deviceId = value;
            }
        }
        
        public bool ShouldSerializedeviceId() {
            return this.deviceId != null;
        }
        
        public void ResetdeviceId() {
            this.deviceId = null;
        }
        
        [global::ProtoBuf.ProtoMember(2)]
        public uint RevisionId {
            get {
                return this.revisionId.GetValueOrDefault();
            }
            set {
                this.revisionId = value;
            }
        }
        
        public bool ShouldSerializerevisionId() {
            return this.revisionId != null;
        }
        
        public void ResetrevisionId() {
            this.revisionId = null;
        }
        
        [global::ProtoBuf.ProtoMember(3)]
        public uint ModuleType {
            get {
                return this.moduleType.GetValueOrDefault();
            }
            set {
                this.moduleType = value;
            }
        }
        
        public bool ShouldSerializemoduleType() {
            return this.moduleType != null;
        }
        
        public void ResetmoduleType() {
            this.moduleType = null;
        }
        
        [global::ProtoBuf.ProtoMember(4)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string DriverVersion {
            // When the field is null, the getter falls back to a string-table value, so the stored
            // null is never returned directly, while ShouldSerializedriverVersion still reports
            // false.
            get {
                return this.driverVersion ?? Resources.StringTable.GetString0();
            }
            set {
                this.driverVersion = value;
            }
        }
        
        /// <summary>
        /// Checks the raw field rather than the property, so the fallback string does not count as
        /// set.
        /// </summary>
        public bool ShouldSerializedriverVersion() {
            return this.driverVersion != null;
        }
        
        public void ResetdriverVersion() {
            this.driverVersion = null;
        }
    }
    #endregion
}
