using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='KeyCreatorKit']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/wrapper/entities/KeyCreatorKit", DoNotGenerateAcw=true)]
	public partial class KeyCreatorKit : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/entities/KeyCreatorKit", typeof (KeyCreatorKit));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected KeyCreatorKit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public unsafe global::Java.Lang.Integer BeaconMajor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='KeyCreatorKit']/method[@name='getBeaconMajor' and count(parameter)=0]"
			[Register ("getBeaconMajor", "()Ljava/lang/Integer;", "")]
			get {
				const string __id = "getBeaconMajor.()Ljava/lang/Integer;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Java.Lang.Integer BeaconMinor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='KeyCreatorKit']/method[@name='getBeaconMinor' and count(parameter)=0]"
			[Register ("getBeaconMinor", "()Ljava/lang/Integer;", "")]
			get {
				const string __id = "getBeaconMinor.()Ljava/lang/Integer;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe bool EnableUniversal {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='KeyCreatorKit']/method[@name='getEnableUniversal' and count(parameter)=0]"
			[Register ("getEnableUniversal", "()Z", "")]
			get {
				const string __id = "getEnableUniversal.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		public unsafe string Identifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='KeyCreatorKit']/method[@name='getIdentifier' and count(parameter)=0]"
			[Register ("getIdentifier", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getIdentifier.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe bool InitSuccess {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='KeyCreatorKit']/method[@name='getInitSuccess' and count(parameter)=0]"
			[Register ("getInitSuccess", "()Z", "")]
			get {
				const string __id = "getInitSuccess.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}
	}
}
