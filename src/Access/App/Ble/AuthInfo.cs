/*
 * Carries one optional protobuf field at tag 1 that holds an AuthenticationVersion value. The
 * nullable backing field records whether it was ever set. The getter returns the enum's zero value
 * when unset, ShouldSerializeauthVersion reports presence, and ResetauthVersion clears it.
 */
namespace App.Ble {
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;
    
    #region AuthInfo
    [ProtoContract()]
    public class AuthInfo : IExtensible {
        private IExtension extensionObject;
        private AuthenticationVersion? authVersion;
        /// <summary>
        /// Lets protobuf-net keep fields it does not recognise, creating the store only when asked
        /// to.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [global::ProtoBuf.ProtoMember(1)]
        [global::System.ComponentModel.DefaultValueAttribute(global::App.Ble.AuthenticationVersion.Unknown)]
        public global::App.Ble.AuthenticationVersion AuthVersion {
            get {
                return this.authVersion.GetValueOrDefault();
            }
            set {
                this.authVersion = value;
            }
        }
        
        public bool ShouldSerializeauthVersion() {
            return this.authVersion != null;
        }
        
        public void ResetauthVersion() {
            this.authVersion = null;
        }
    }
    #endregion
}
