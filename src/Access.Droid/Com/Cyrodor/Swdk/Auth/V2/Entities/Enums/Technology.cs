using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Enums {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='Technology']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/enums/Technology", DoNotGenerateAcw=true)]
	public sealed partial class Technology : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='Technology']/field[@name='Mifare']"
		[Register ("Mifare")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology Mifare {
			get {
				const string __id = "Mifare.Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='Technology']/field[@name='Pcsc']"
		[Register ("Pcsc")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology Pcsc {
			get {
				const string __id = "Pcsc.Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='Technology']/field[@name='Type4']"
		[Register ("Type4")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology Type4 {
			get {
				const string __id = "Type4.Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/enums/Technology", typeof (Technology));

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

		internal Technology (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
