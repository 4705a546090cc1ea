using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Enums {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/enums/CardType", DoNotGenerateAcw=true)]
	public sealed partial class CardType : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='Bootloader']"
		[Register ("Bootloader")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType Bootloader {
			get {
				const string __id = "Bootloader.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='Desfire']"
		[Register ("Desfire")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType Desfire {
			get {
				const string __id = "Desfire.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='ExtenderLf']"
		[Register ("ExtenderLf")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType ExtenderLf {
			get {
				const string __id = "ExtenderLf.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='FidoU2fHid']"
		[Register ("FidoU2fHid")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType FidoU2fHid {
			get {
				const string __id = "FidoU2fHid.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='Lf']"
		[Register ("Lf")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType Lf {
			get {
				const string __id = "Lf.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='MifareClassic16k']"
		[Register ("MifareClassic16k")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType MifareClassic16k {
			get {
				const string __id = "MifareClassic16k.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='MifareClassic1k']"
		[Register ("MifareClassic1k")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType MifareClassic1k {
			get {
				const string __id = "MifareClassic1k.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='MifareClassic256bytes']"
		[Register ("MifareClassic256bytes")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType MifareClassic256bytes {
			get {
				const string __id = "MifareClassic256bytes.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='MifareClassic4k']"
		[Register ("MifareClassic4k")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType MifareClassic4k {
			get {
				const string __id = "MifareClassic4k.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='PelririoManagement']"
		[Register ("PelririoManagement")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType PelririoManagement {
			get {
				const string __id = "PelririoManagement.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='Piv']"
		[Register ("Piv")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType Piv {
			get {
				const string __id = "Piv.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='SafeProx']"
		[Register ("SafeProx")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType SafeProx {
			get {
				const string __id = "SafeProx.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.enums']/class[@name='CardType']/field[@name='SelfEnrollment']"
		[Register ("SelfEnrollment")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType SelfEnrollment {
			get {
				const string __id = "SelfEnrollment.Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/enums/CardType", typeof (CardType));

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

		internal CardType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
