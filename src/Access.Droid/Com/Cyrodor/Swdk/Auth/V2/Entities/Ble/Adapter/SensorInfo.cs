using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Ble.Adapter {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='SensorInfo']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/ble/adapter/SensorInfo", DoNotGenerateAcw=true)]
	public abstract partial class SensorInfo : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/ble/adapter/SensorInfo", typeof (SensorInfo));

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

		protected SensorInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public abstract string SDeviceSerialNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='SensorInfo']/method[@name='getSDeviceSerialNumber' and count(parameter)=0]"
			[Register ("getSDeviceSerialNumber", "()Ljava/lang/String;", "GetGetSDeviceSerialNumberHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='SensorInfo']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.Integer, com.cyrodor.swdk.auth.v2.entities.adapter.Tlv&gt;']]"
		[Register ("parse", "(Ljava/util/Map;)V", "GetParse_Ljava_util_Map_Handler")]
		public abstract void Parse (global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Tlv> tlvmaps);
	}
}
