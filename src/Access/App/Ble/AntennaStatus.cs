/*
 * Holds a protobuf-net message with two optional fields: a bool at tag 1 and a uint at tag 2. Each
 * value sits in a nullable field, so "never set" differs from false or 0. The getters hide that by
 * returning the default, the ShouldSerialize methods report whether a value was stored, and the
 * Reset methods make a field unset again.
 */
namespace App.Ble {
    using System.Collections.Generic;
    using ProtoBuf;
    
    #region AntennaStatus
    [ProtoContract()]
    public class AntennaStatus : IExtensible {
        /// <summary>
        /// Store that protobuf-net uses for fields this class does not declare, created only when
        /// first requested.
        /// </summary>
        private IExtension extensionObject;
        private bool? lfAntennaState;
        private uint? hfAntennaAmplitude;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [global::ProtoBuf.ProtoMember(1)]
        public bool LfAntennaState {
            get {
                return this.lfAntennaState.GetValueOrDefault();
            }
            set {
                this.lfAntennaState = value;
            }
        }
        
        public bool ShouldSerializelfAntennaState() {
            return this.lfAntennaState != null;
        }
        
        public void ResetlfAntennaState() {
            this.lfAntennaState = null;
        }
        
        [global::ProtoBuf.ProtoMember(2)]
        public uint HfAntennaAmplitude {
            get {
                return this.hfAntennaAmplitude.GetValueOrDefault();
            }
            set {
                this.hfAntennaAmplitude = value;
            }
        }
        
        public bool ShouldSerializehfAntennaAmplitude() {
            return this.hfAntennaAmplitude != null;
        }
        
        public void ResethfAntennaAmplitude() {
            this.hfAntennaAmplitude = null;
        }
    }
    #endregion
}
