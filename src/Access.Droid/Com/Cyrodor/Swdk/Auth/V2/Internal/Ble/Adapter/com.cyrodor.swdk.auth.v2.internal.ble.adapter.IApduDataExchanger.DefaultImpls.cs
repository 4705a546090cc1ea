/*
 * Managed peer for the Java nested class IApduDataExchanger$DefaultImpls. It has no callable
 * members of its own and exposes only the JNI class handle and the runtime's peer metadata.
 * Instances wrap an existing Java reference passed to the internal constructor.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/class[@name='IApduDataExchanger.DefaultImpls']"
	[Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IApduDataExchanger$DefaultImpls", DoNotGenerateAcw=true)]
	public sealed class ApduDataExchangerDefaultImpls : global::Java.Lang.Object {
		/// <summary>
		/// Binds to the Java class by its slash-separated JNI name. class_ref, ThresholdClass and
		/// JniPeerMembers all read from this one static instance.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IApduDataExchanger$DefaultImpls", typeof (ApduDataExchangerDefaultImpls));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		/// <summary>
		/// Wraps an existing Java object. transfer says whether this peer takes over javaReference
		/// or leaves it with the caller.
		/// </summary>
		internal ApduDataExchangerDefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
