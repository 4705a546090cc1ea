/*
 * Protobuf message with an optional bool at tag 1 and a nested BleInfo message at tag 2. The bool
 * uses a nullable field: its getter returns false when unset, and its ShouldSerialize and Reset
 * methods report and clear presence. The nested message is a plain reference, so null means
 * absent, and it has no presence methods of its own.
 */
namespace App.Ble {
    using System.Collections.Generic;
    using ProtoBuf;
    
    #region CardSimConfig
    [ProtoContract()]
    public class CardSimConfig : IExtensible {
        private IExtension extensionObject;
        private bool? supportMultipleMediaCredentialOutput;
        private Cyrodor.ZalleRix.CardSimLib.Proto.BleInfo bleDetails;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [global::ProtoBuf.ProtoMember(1)]
        public bool SupportMultipleMediaCredentialOutput {
            get {
                return this.supportMultipleMediaCredentialOutput.GetValueOrDefault();
            }
            set {
                this.supportMultipleMediaCredentialOutput = value;
            }
        }
        
        public bool ShouldSerializesupportMultipleMediaCredentialOutput() {
            return this.supportMultipleMediaCredentialOutput != null;
        }
        
        public void ResetsupportMultipleMediaCredentialOutput() {
            this.supportMultipleMediaCredentialOutput = null;
        }
        
        /// <summary>
        /// Returned as stored, so reading an unset message gives null rather than an empty
        /// instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
        public Cyrodor.ZalleRix.CardSimLib.Proto.BleInfo BleDetails {
            get {
                return this.bleDetails;
            }
            set {
                this.bleDetails = value;
            }
        }
    }
    #endregion
}
