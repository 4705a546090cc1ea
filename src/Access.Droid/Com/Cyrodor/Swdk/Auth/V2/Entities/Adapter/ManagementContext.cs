/*
 * Wraps a Java object that carries four values (a uuid string, a card Technology, a CardType and
 * the enableDesfire flag) and reads and writes them through JNI. Managed code can build one with
 * the no-argument or the four-argument constructor, then read or change each value through the
 * matching property. Each property calls the Java getter or setter without caching anything here.
 * The Component1 to Component4 methods return the same four types in constructor order, and Copy
 * asks the Java side for a new ManagementContext built from four supplied values. Every local
 * reference this class creates for an argument is released in a finally block, and managed
 * wrappers passed in are kept alive until the Java call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/ManagementContext", DoNotGenerateAcw=true)]
	public sealed class ManagementContext : global::Java.Lang.Object {
		/// <summary>
		/// Java class handle from the shared table; it hides the base class_ref so this assembly's
		/// code sees this class instead of java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Member table bound to the Java class name and this managed type; every constructor,
		/// getter, setter and method below resolves its Java member through it by a
		/// name-plus-signature key.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/ManagementContext", typeof (ManagementContext));

		/// <summary>
		/// Gives the Java.Lang.Object base this type's member table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType below, gives the base class this type's Java class handle and managed
		/// type as a pair.
		/// </summary>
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
		/// Wraps an existing Java instance; transfer says whether this wrapper takes over
		/// javaReference.
		/// </summary>
		internal ManagementContext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/constructor[@name='ManagementContext' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ManagementContext () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero; a non-zero Handle here means a Java instance is
			// already attached to this peer, so creating another one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance returns the new Java object's local reference and SetHandle
			// binds it to this wrapper. FinishCreateInstance is called with this afterwards, so
			// the handle must already be set when it runs.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/constructor[@name='ManagementContext' and count(parameter)=4]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;Z)V", "")]
		public unsafe ManagementContext (string? uuid, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology? cardTechnology, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType? cardType, bool enableDesfire) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the no-argument constructor when a Java instance is already
			// attached.
			if (Handle != IntPtr.Zero)
				return;

			// Only uuid needs a new local reference; the two enum wrappers already hold Java
			// references, and the bool is passed by value.
			IntPtr native_uuid = JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_uuid);
				// A null Technology or CardType goes to Java as a null reference; otherwise the
				// wrapper's existing handle is passed without making a new reference.
				__args [1] = new JniArgumentValue ((object) cardTechnology == null ? IntPtr.Zero : ((global::Java.Lang.Object) cardTechnology).Handle);
				__args [2] = new JniArgumentValue ((object) cardType == null ? IntPtr.Zero : ((global::Java.Lang.Object) cardType).Handle);
				__args [3] = new JniArgumentValue (enableDesfire);
				// The signature reads as a String, a Technology, a CardType and a boolean,
				// returning void; it must match the Java constructor exactly, or the lookup fails
				// at run time.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;Z)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;Z)V", this, __args);
			} finally {
				// Runs even when construction throws. The uuid string reference is deleted, and
				// KeepAlive keeps both enum wrappers reachable until here, so their handles stay
				// valid during the call.
				JNIEnv.DeleteLocalRef (native_uuid);
				GC.KeepAlive (cardTechnology);
				GC.KeepAlive (cardType);
			}
		}

		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology? CardTechnology {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='getCardTechnology' and count(parameter)=0]"
			[Register ("getCardTechnology", "()Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;", "")]
			get {
				// Non-virtual call to getCardTechnology; GetObject wraps the returned reference as
				// a Technology, or yields null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCardTechnology.()Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='setCardTechnology' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.enums.Technology']]"
			[Register ("setCardTechnology", "(Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent to setCardTechnology as a Java null reference; any
					// other wrapper passes its own handle, kept valid by the KeepAlive in finally.
					__args [0] = new JniArgumentValue ((object) value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCardTechnology.(Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType? CardType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='getCardType' and count(parameter)=0]"
			[Register ("getCardType", "()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;", "")]
			get {
				// Same as CardTechnology, but for getCardType; a null Java result becomes null
				// here.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCardType.()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='setCardType' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.enums.CardType']]"
			[Register ("setCardType", "(Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes value's handle, or a Java null for null; KeepAlive in finally keeps
					// the wrapper and its handle alive until setCardType returns.
					__args [0] = new JniArgumentValue ((object) value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCardType.(Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		public unsafe bool EnableDesfire {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='getEnableDesfire' and count(parameter)=0]"
			[Register ("getEnableDesfire", "()Z", "")]
			get {
				// Reads the boolean straight from the Java getter each time.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getEnableDesfire.()Z", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='setEnableDesfire' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEnableDesfire", "(Z)V", "")]
			set {
				// A bool needs no local reference, so unlike the other setters there is nothing to
				// release and no try/finally.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setEnableDesfire.(Z)V", this, __args);
			}
		}

		public unsafe string? Uuid {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='getUuid' and count(parameter)=0]"
			[Register ("getUuid", "()Ljava/lang/String;", "")]
			get {
				// GetString converts the returned Java string to a managed string and releases its
				// local reference; a Java null gives null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getUuid.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='setUuid' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setUuid", "(Ljava/lang/String;)V", "")]
			set {
				// The new value gets its own Java string local reference, deleted in finally
				// whether or not setUuid throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setUuid.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string? Component1 ()
		{
			// Returns a String like Uuid does, but through the Java component1 method.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component1.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology Component2 ()
		{
			// Component2 and Component3 wrap the returned Technology and CardType with GetObject,
			// the same way the property getters do.
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component2.()Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType Component3 ()
		{
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component3.()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()Z", "")]
		public unsafe bool Component4 ()
		{
			// Boolean result of component4, read without any reference to release.
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("component4.()Z", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='ManagementContext']/method[@name='copy' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.auth.v2.entities.enums.Technology'] and parameter[3][@type='com.cyrodor.swdk.auth.v2.entities.enums.CardType'] and parameter[4][@type='boolean']]"
		[Register ("copy", "(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;Z)Lcom/cyrodor/swdk/auth/v2/entities/adapter/ManagementContext;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.ManagementContext Copy (string? uuid, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology? cardTechnology, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType? cardType, bool enableDesfire)
		{
			// Builds its arguments like the four-argument constructor, but returns whatever
			// ManagementContext the Java copy method produces instead of binding it to this
			// wrapper; this object serves only as the receiver of the call.
			IntPtr native_uuid = JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue ((object) cardTechnology == null ? IntPtr.Zero : ((global::Java.Lang.Object) cardTechnology).Handle);
				__args [2] = new JniArgumentValue ((object) cardType == null ? IntPtr.Zero : ((global::Java.Lang.Object) cardType).Handle);
				__args [3] = new JniArgumentValue (enableDesfire);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.ManagementContext> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;Z)Lcom/cyrodor/swdk/auth/v2/entities/adapter/ManagementContext;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The uuid reference is deleted, and both enum wrappers stay alive until the Java
				// copy call has returned or thrown.
				JNIEnv.DeleteLocalRef (native_uuid);
				GC.KeepAlive (cardTechnology);
				GC.KeepAlive (cardType);
			}
		}
	}
}
