using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Enums {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardDataType']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/enums/CardDataType", DoNotGenerateAcw=true)]
	public sealed partial class CardDataType : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardDataType']/field[@name='MifareData']"
		[Register ("MifareData")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType MifareData {
			get {
				const string __id = "MifareData.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardDataType']/field[@name='PivAndWindowHelloCardData']"
		[Register ("PivAndWindowHelloCardData")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType PivAndWindowHelloCardData {
			get {
				const string __id = "PivAndWindowHelloCardData.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardDataType']/field[@name='PivData']"
		[Register ("PivData")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType PivData {
			get {
				const string __id = "PivData.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardDataType']/field[@name='WindowHelloCardData']"
		[Register ("WindowHelloCardData")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType WindowHelloCardData {
			get {
				const string __id = "WindowHelloCardData.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/enums/CardDataType", typeof (CardDataType));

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

		internal CardDataType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
