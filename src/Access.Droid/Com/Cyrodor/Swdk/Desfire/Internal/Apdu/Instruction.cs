using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Desfire.Internal.Apdu {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.apdu']/class[@name='Instruction']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/internal/apdu/Instruction", DoNotGenerateAcw=true)]
	public sealed partial class Instruction : global::Java.Lang.Enum {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/internal/apdu/Instruction", typeof (Instruction));

		internal static new IntPtr class_ref {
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

		internal Instruction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
