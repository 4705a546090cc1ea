/*
 * Exposes a Java request-settings object to managed code through JNI. The constructor, property
 * accessors and methods each pack their arguments into JniArgumentValue slots and call the
 * matching Java member by name and signature through the shared _members table. They then convert
 * any returned reference back into a managed string or wrapper. The object's state lives only on
 * the Java side, and the managed instance holds just a handle, so every read and write crosses
 * JNI. Strings become temporary local references that are deleted in finally blocks, while object
 * arguments pass their existing handles and are kept alive with GC.KeepAlive until the call
 * returns. The constructor and Copy share one sixteen-argument order, which must match their JNI
 * signature strings exactly.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter {
	/// <summary>
	/// <c>com/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext</c>
	/// </summary>
	/// <java-name>com/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext</java-name>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext", DoNotGenerateAcw=true)]
	public sealed class LfRequestContext : global::Java.Lang.Object {
		/// <summary>
		/// One table shared by every member of this type. It resolves the Java class named here and
		/// caches constructor and method IDs keyed by the id strings passed in each call. A
		/// mistyped id string therefore compiles fine and fails only at run time, when that member
		/// is first looked up.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext", typeof (LfRequestContext));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the cached peer type. It hides the base
		/// member of the same name, so code inside this type that asks for class_ref gets this Java
		/// class rather than the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// Reads through _members on each access, so it never holds a handle of its own
				// that could go stale.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the Java.Lang.Object base the same member table, so lookups the base performs for
		/// this instance go against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// ThresholdClass and ThresholdType report this type's Java class and managed type to the
		/// Java.Lang.Object base. Both are drawn from _members, so they always agree with the class
		/// used for every call in this type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Same handle as class_ref, exposed through the base's overridable member.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type recorded in _members when it was built, which is LfRequestContext
			// itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as one handed back by Copy, and binds this
		/// wrapper to the given reference. transfer tells the base whether the wrapper takes over
		/// that reference or leaves it with the caller. No Java constructor runs on this path.
		/// </summary>
		internal LfRequestContext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/constructor[@name='LfRequestContext' and count(parameter)=16 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='long'] and parameter[5][@type='int'] and parameter[6][@type='long'] and parameter[7][@type='com.cyrodor.swdk.auth.v2.entities.enums.Technology'] and parameter[8][@type='com.cyrodor.swdk.auth.v2.entities.enums.CardType'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='boolean'] and parameter[11][@type='java.lang.String'] and parameter[12][@type='com.cyrodor.swdk.auth.v2.entities.enums.CardDataType'] and parameter[13][@type='boolean'] and parameter[14][@type='java.lang.Integer'] and parameter[15][@type='boolean'] and parameter[16][@type='java.lang.String']]"
		[Register (".ctor", "(ZZZJIJLcom/cyrodor/swdk/auth/v2/entities/enums/Technology;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;Ljava/lang/String;ZLjava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;ZLjava/lang/Integer;ZLjava/lang/String;)V", "")]
		public unsafe LfRequestContext (bool waitForResponse, bool sendInitPackage, bool sendDisconnect, long timeoutMs, int retry, long requestDelay, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology? cardTechnology, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType? cardType, string? connectedDevice, bool isLeashingService, string? cardDataValue, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType? cardDataType, bool isUniversal, global::Java.Lang.Integer? antiPassback, bool enableDESFire, string? antiPassbackData)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero. A nonzero Handle means this managed object is
			// already bound to a Java instance, so the constructor returns without creating a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// The three string arguments become Java strings held as JNI local references before
			// the try block. The finally block deletes them whatever happens, so building many
			// contexts in one native frame does not fill the local reference table.
			IntPtr native_connectedDevice = global::Android.Runtime.JNIEnv.NewString (connectedDevice);
			IntPtr native_cardDataValue = global::Android.Runtime.JNIEnv.NewString (cardDataValue);
			IntPtr native_antiPassbackData = global::Android.Runtime.JNIEnv.NewString (antiPassbackData);
			try {
				const string __id = "(ZZZJIJLcom/cyrodor/swdk/auth/v2/entities/enums/Technology;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;Ljava/lang/String;ZLjava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;ZLjava/lang/Integer;ZLjava/lang/String;)V";
				// stackalloc keeps the sixteen slots on the stack for the duration of the call, so
				// there is no heap allocation and nothing to free afterwards.
				JniArgumentValue* __args = stackalloc JniArgumentValue [16];
				// The three leading booleans go in by value, in the same order as the first three
				// Z entries of the signature.
				__args [0] = new JniArgumentValue (waitForResponse);
				__args [1] = new JniArgumentValue (sendInitPackage);
				__args [2] = new JniArgumentValue (sendDisconnect);
				// A C# long maps to J and a C# int to I, so timeoutMs, retry and requestDelay
				// reach Java with no conversion or range check.
				__args [3] = new JniArgumentValue (timeoutMs);
				__args [4] = new JniArgumentValue (retry);
				__args [5] = new JniArgumentValue (requestDelay);
				// Object-typed parameters pass their existing handle, and a null managed value
				// passes IntPtr.Zero, which Java receives as null. The same rule applies to slots
				// 7, 11 and 13.
				__args [6] = new JniArgumentValue (cardTechnology is null ? IntPtr.Zero : ((global::Java.Lang.Object) cardTechnology).Handle);
				__args [7] = new JniArgumentValue (cardType is null ? IntPtr.Zero : ((global::Java.Lang.Object) cardType).Handle);
				// Slot 8 takes the temporary Java string made above, not the managed string, so
				// that local reference must stay alive until the call finishes.
				__args [8] = new JniArgumentValue (native_connectedDevice);
				__args [9] = new JniArgumentValue (isLeashingService);
				__args [10] = new JniArgumentValue (native_cardDataValue);
				__args [11] = new JniArgumentValue (cardDataType is null ? IntPtr.Zero : ((global::Java.Lang.Object) cardDataType).Handle);
				__args [12] = new JniArgumentValue (isUniversal);
				// antiPassback is a boxed java.lang.Integer rather than an int, so it can be left
				// null. To pass 3, a caller supplies new Java.Lang.Integer(3).
				__args [13] = new JniArgumentValue (antiPassback is null ? IntPtr.Zero : ((global::Java.Lang.Object) antiPassback).Handle);
				__args [14] = new JniArgumentValue (enableDESFire);
				__args [15] = new JniArgumentValue (native_antiPassbackData);
				// StartCreateInstance creates the Java object through the constructor this
				// signature names, passing all sixteen slots. It returns a local reference to the
				// new object.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// SetHandle binds this wrapper to the new object. TransferLocalRef means the
				// wrapper takes over the returned local reference, so nothing here may delete it
				// separately.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance runs only after the handle is set, completing construction
				// with the same signature and argument slots.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Runs whether or not construction threw, so the three temporary Java strings are
				// released on every path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_connectedDevice);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_cardDataValue);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_antiPassbackData);
				// KeepAlive holds each managed wrapper until this point. Without it, a collection
				// during the JNI call could release a handle that was already copied into __args.
				global::System.GC.KeepAlive (cardTechnology);
				global::System.GC.KeepAlive (cardType);
				global::System.GC.KeepAlive (cardDataType);
				global::System.GC.KeepAlive (antiPassback);
			}
		}

		/// <summary>
		/// Every read and write goes straight to the Java getter or setter; nothing is cached on
		/// the managed side. Two reads can therefore differ if Java code changed the value in
		/// between.
		/// </summary>
		public unsafe global::Java.Lang.Integer? AntiPassback {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getAntiPassback' and count(parameter)=0]"
			[Register ("getAntiPassback", "()Ljava/lang/Integer;", "")]
			get {
				// Nonvirtual invocation calls this Java class's own getter directly, and the class
				// is sealed, so no managed override can intercept it. The Java getter returns a
				// local reference.
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAntiPassback.()Ljava/lang/Integer;", this, null);
				// GetObject takes over that reference and yields a managed Integer wrapper, or
				// null when Java returned null, which the nullable type allows.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setAntiPassback' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
			[Register ("setAntiPassback", "(Ljava/lang/Integer;)V", "")]
			set {
				// In a method call the id is the Java method name, a dot, then its signature. The
				// constructor's id above has no name part.
				const string __id = "setAntiPassback.(Ljava/lang/Integer;)V";
				// Object setters use try/finally only to keep value alive for the call's duration.
				// They delete nothing, because value's existing handle is passed rather than a
				// fresh reference.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Assigning null sends Java null, so the Java setter decides whether an absent
					// value is accepted.
					__args [0] = new JniArgumentValue (value is null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// String property: the getter converts a Java string to a managed one, and the setter
		/// builds and frees a temporary Java string on each assignment.
		/// </summary>
		public unsafe string? AntiPassbackData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getAntiPassbackData' and count(parameter)=0]"
			[Register ("getAntiPassbackData", "()Ljava/lang/String;", "")]
			get {
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAntiPassbackData.()Ljava/lang/String;", this, null);
				// GetString copies the Java characters into a managed string and, with
				// TransferLocalRef, releases the returned local reference.
				return global::Android.Runtime.JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setAntiPassbackData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAntiPassbackData", "(Ljava/lang/String;)V", "")]
			set {
				// Unlike object setters, string setters first create a new Java string, so their
				// finally block deletes that reference instead of calling KeepAlive.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					const string __id = "setAntiPassbackData.(Ljava/lang/String;)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Runs even if the Java setter throws, so a failed assignment leaves no stray
					// local reference behind.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Enum-typed properties such as this one move Java enum objects as wrappers, not integer
		/// codes. Reading returns a managed wrapper for the Java constant, and setting null sends
		/// Java null.
		/// </summary>
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType? CardDataType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getCardDataType' and count(parameter)=0]"
			[Register ("getCardDataType", "()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;", "")]
			get {
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCardDataType.()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;", this, null);
				// GetObject takes ownership of the local reference from the call above, so the
				// caller receives a wrapper and has no reference left to release.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setCardDataType' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.enums.CardDataType']]"
			[Register ("setCardDataType", "(Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;)V", "")]
			set {
				const string __id = "setCardDataType.(Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The enum wrapper's handle is passed as is; no new Java object is created for
					// the argument.
					__args [0] = new JniArgumentValue (value is null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Follows the same string pattern as AntiPassbackData, with one temporary Java string per
		/// assignment.
		/// </summary>
		public unsafe string? CardDataValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getCardDataValue' and count(parameter)=0]"
			[Register ("getCardDataValue", "()Ljava/lang/String;", "")]
			get {
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCardDataValue.()Ljava/lang/String;", this, null);
				return global::Android.Runtime.JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setCardDataValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCardDataValue", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					const string __id = "setCardDataValue.(Ljava/lang/String;)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Technology-typed property backed by the Java getCardTechnology and setCardTechnology. It
		/// follows the same enum-object rules as CardDataType.
		/// </summary>
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology? CardTechnology {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getCardTechnology' and count(parameter)=0]"
			[Register ("getCardTechnology", "()Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;", "")]
			get {
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCardTechnology.()Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;", this, null);
				// GetObject returns the managed wrapper for the Java constant, or null when Java
				// returned null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setCardTechnology' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.enums.Technology']]"
			[Register ("setCardTechnology", "(Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;)V", "")]
			set {
				const string __id = "setCardTechnology.(Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value is null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// CardType-typed property following the same object-handle pattern; KeepAlive in the
		/// setter keeps the assigned wrapper alive until Java has received its handle.
		/// </summary>
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType? CardType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getCardType' and count(parameter)=0]"
			[Register ("getCardType", "()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;", "")]
			get {
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCardType.()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setCardType' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.enums.CardType']]"
			[Register ("setCardType", "(Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;)V", "")]
			set {
				const string __id = "setCardType.(Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value is null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// String property with the same marshalling as CardDataValue. Each set allocates and frees
		/// one Java string, so frequent assignments each cost one JNI allocation.
		/// </summary>
		public unsafe string? ConnectedDevice {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getConnectedDevice' and count(parameter)=0]"
			[Register ("getConnectedDevice", "()Ljava/lang/String;", "")]
			get {
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getConnectedDevice.()Ljava/lang/String;", this, null);
				return global::Android.Runtime.JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setConnectedDevice' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setConnectedDevice", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					const string __id = "setConnectedDevice.(Ljava/lang/String;)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Boolean properties need no try/finally: JniArgumentValue carries the bool by value and
		/// the getter returns a primitive, so no references or wrappers are held across the call.
		/// </summary>
		public unsafe bool EnableDESFire {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getEnableDESFire' and count(parameter)=0]"
			[Register ("getEnableDESFire", "()Z", "")]
			get {
				const string __id = "getEnableDESFire.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setEnableDESFire' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEnableDESFire", "(Z)V", "")]
			set {
				const string __id = "setEnableDESFire.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// The Java getter here is isLeashingService rather than getLeashingService, so the
		/// constructor parameter isLeashingService surfaces as LeashingService. The __id string
		/// must keep that exact Java name for the lookup to succeed.
		/// </summary>
		public unsafe bool LeashingService {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='isLeashingService' and count(parameter)=0]"
			[Register ("isLeashingService", "()Z", "")]
			get {
				const string __id = "isLeashingService.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setLeashingService' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setLeashingService", "(Z)V", "")]
			set {
				const string __id = "setLeashingService.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// J is a 64-bit Java long, matching the C# long, so InvokeNonvirtualInt64Method returns
		/// the value with no conversion.
		/// </summary>
		public unsafe long RequestDelay {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getRequestDelay' and count(parameter)=0]"
			[Register ("getRequestDelay", "()J", "")]
			get {
				const string __id = "getRequestDelay.()J";
				return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setRequestDelay' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setRequestDelay", "(J)V", "")]
			set {
				const string __id = "setRequestDelay.(J)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int Retry {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getRetry' and count(parameter)=0]"
			[Register ("getRetry", "()I", "")]
			get {
				const string __id = "getRetry.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setRetry' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setRetry", "(I)V", "")]
			set {
				const string __id = "setRetry.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Boolean read and written through the Java getSendDisconnect and setSendDisconnect, with
		/// no managed copy kept.
		/// </summary>
		public unsafe bool SendDisconnect {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getSendDisconnect' and count(parameter)=0]"
			[Register ("getSendDisconnect", "()Z", "")]
			get {
				const string __id = "getSendDisconnect.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setSendDisconnect' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setSendDisconnect", "(Z)V", "")]
			set {
				const string __id = "setSendDisconnect.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Boolean mapped to getSendInitPackage and setSendInitPackage; it matches the second
		/// constructor argument.
		/// </summary>
		public unsafe bool SendInitPackage {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getSendInitPackage' and count(parameter)=0]"
			[Register ("getSendInitPackage", "()Z", "")]
			get {
				const string __id = "getSendInitPackage.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setSendInitPackage' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setSendInitPackage", "(Z)V", "")]
			set {
				const string __id = "setSendInitPackage.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Same long mapping as RequestDelay. Whatever value is set passes to Java unchecked, zero
		/// and negative values included.
		/// </summary>
		public unsafe long TimeoutMs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getTimeoutMs' and count(parameter)=0]"
			[Register ("getTimeoutMs", "()J", "")]
			get {
				const string __id = "getTimeoutMs.()J";
				return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setTimeoutMs' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setTimeoutMs", "(J)V", "")]
			set {
				const string __id = "setTimeoutMs.(J)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Like LeashingService, the Java getter's name starts with is, so the constructor
		/// parameter isUniversal surfaces as the property Universal.
		/// </summary>
		public unsafe bool Universal {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='isUniversal' and count(parameter)=0]"
			[Register ("isUniversal", "()Z", "")]
			get {
				const string __id = "isUniversal.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setUniversal' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setUniversal", "(Z)V", "")]
			set {
				const string __id = "setUniversal.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Boolean backed by getWaitForResponse and setWaitForResponse; it is the first value in
		/// the constructor and Copy argument order.
		/// </summary>
		public unsafe bool WaitForResponse {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='getWaitForResponse' and count(parameter)=0]"
			[Register ("getWaitForResponse", "()Z", "")]
			get {
				const string __id = "getWaitForResponse.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='setWaitForResponse' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setWaitForResponse", "(Z)V", "")]
			set {
				const string __id = "setWaitForResponse.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Z", "")]
		public unsafe bool Component1 ()
		{
			// component1 through component16 read positional values from the Java object. Each
			// returns the same JNI type as the constructor parameter at that position: Component1
			// returns Z like waitForResponse, and Component4 returns J like timeoutMs. Their
			// values come from these Java methods, not from the property getters. They are listed
			// in string order, so Component10 follows Component1.
			const string __id = "component1.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component10' and count(parameter)=0]"
		[Register ("component10", "()Z", "")]
		public unsafe bool Component10 ()
		{
			// Returns Z, the type of the tenth constructor parameter, isLeashingService.
			const string __id = "component10.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component11' and count(parameter)=0]"
		[Register ("component11", "()Ljava/lang/String;", "")]
		public unsafe string? Component11 ()
		{
			// Returns a string, the type of the eleventh parameter, cardDataValue. GetString
			// releases the local reference and yields null for a Java null.
			const string __id = "component11.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component12' and count(parameter)=0]"
		[Register ("component12", "()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType? Component12 ()
		{
			// Returns a CardDataType wrapper, the type of the twelfth parameter; GetObject takes
			// over the returned local reference.
			const string __id = "component12.()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component13' and count(parameter)=0]"
		[Register ("component13", "()Z", "")]
		public unsafe bool Component13 ()
		{
			// Returns Z, the type of the thirteenth parameter, isUniversal.
			const string __id = "component13.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component14' and count(parameter)=0]"
		[Register ("component14", "()Ljava/lang/Integer;", "")]
		public unsafe global::Java.Lang.Integer? Component14 ()
		{
			// Returns a nullable Integer, the type of the fourteenth parameter, antiPassback.
			// Unboxing is left to the caller.
			const string __id = "component14.()Ljava/lang/Integer;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component15' and count(parameter)=0]"
		[Register ("component15", "()Z", "")]
		public unsafe bool Component15 ()
		{
			// Returns Z, the type of the fifteenth parameter, enableDESFire.
			const string __id = "component15.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component16' and count(parameter)=0]"
		[Register ("component16", "()Ljava/lang/String;", "")]
		public unsafe string? Component16 ()
		{
			// Returns a string, the type of the last parameter, antiPassbackData.
			const string __id = "component16.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Z", "")]
		public unsafe bool Component2 ()
		{
			// Returns Z, the type of the second parameter, sendInitPackage.
			const string __id = "component2.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Z", "")]
		public unsafe bool Component3 ()
		{
			// Returns Z, the type of the third parameter, sendDisconnect.
			const string __id = "component3.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()J", "")]
		public unsafe long Component4 ()
		{
			// Returns J, the type of the fourth parameter, timeoutMs.
			const string __id = "component4.()J";
			return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component5' and count(parameter)=0]"
		[Register ("component5", "()I", "")]
		public unsafe int Component5 ()
		{
			// Returns I, the type of the fifth parameter, retry.
			const string __id = "component5.()I";
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component6' and count(parameter)=0]"
		[Register ("component6", "()J", "")]
		public unsafe long Component6 ()
		{
			// Returns J, the type of the sixth parameter, requestDelay.
			const string __id = "component6.()J";
			return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component7' and count(parameter)=0]"
		[Register ("component7", "()Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology? Component7 ()
		{
			// Returns a Technology wrapper, the type of the seventh parameter, cardTechnology.
			const string __id = "component7.()Lcom/cyrodor/swdk/auth/v2/entities/enums/Technology;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component8' and count(parameter)=0]"
		[Register ("component8", "()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType? Component8 ()
		{
			// Returns a CardType wrapper, the type of the eighth parameter, cardType.
			const string __id = "component8.()Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='component9' and count(parameter)=0]"
		[Register ("component9", "()Ljava/lang/String;", "")]
		public unsafe string? Component9 ()
		{
			// Returns a string, the type of the ninth parameter, connectedDevice.
			const string __id = "component9.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='LfRequestContext']/method[@name='copy' and count(parameter)=16 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='long'] and parameter[5][@type='int'] and parameter[6][@type='long'] and parameter[7][@type='com.cyrodor.swdk.auth.v2.entities.enums.Technology'] and parameter[8][@type='com.cyrodor.swdk.auth.v2.entities.enums.CardType'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='boolean'] and parameter[11][@type='java.lang.String'] and parameter[12][@type='com.cyrodor.swdk.auth.v2.entities.enums.CardDataType'] and parameter[13][@type='boolean'] and parameter[14][@type='java.lang.Integer'] and parameter[15][@type='boolean'] and parameter[16][@type='java.lang.String']]"
		[Register ("copy", "(ZZZJIJLcom/cyrodor/swdk/auth/v2/entities/enums/Technology;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;Ljava/lang/String;ZLjava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;ZLjava/lang/Integer;ZLjava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.LfRequestContext Copy (bool waitForResponse, bool sendInitPackage, bool sendDisconnect, long timeoutMs, int retry, long requestDelay, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology? cardTechnology, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType? cardType, string? connectedDevice, bool isLeashingService, string? cardDataValue, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType? cardDataType, bool isUniversal, global::Java.Lang.Integer? antiPassback, bool enableDESFire, string? antiPassbackData)
		{
			// Copy calls the Java copy method and must be given all sixteen values, since this
			// binding has no defaults. To change one field, a caller passes the current values for
			// the rest. For example, ctx.Copy(ctx.WaitForResponse, ctx.SendInitPackage,
			// ctx.SendDisconnect, 5000, ctx.Retry, ctx.RequestDelay, ...) changes only timeoutMs,
			// to 5000. The strings are converted before the try block, as in the constructor.
			IntPtr native_connectedDevice = global::Android.Runtime.JNIEnv.NewString (connectedDevice);
			IntPtr native_cardDataValue = global::Android.Runtime.JNIEnv.NewString (cardDataValue);
			IntPtr native_antiPassbackData = global::Android.Runtime.JNIEnv.NewString (antiPassbackData);
			try {
				// The id adds the name copy and a dot, and ends with the LfRequestContext return
				// type instead of V. The slot order below is the same as the constructor's.
				const string __id = "copy.(ZZZJIJLcom/cyrodor/swdk/auth/v2/entities/enums/Technology;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardType;Ljava/lang/String;ZLjava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/enums/CardDataType;ZLjava/lang/Integer;ZLjava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;";
				// Sixteen stack slots, filled in the same positions as in the constructor so the
				// two calls stay interchangeable.
				JniArgumentValue* __args = stackalloc JniArgumentValue [16];
				__args [0] = new JniArgumentValue (waitForResponse);
				__args [1] = new JniArgumentValue (sendInitPackage);
				__args [2] = new JniArgumentValue (sendDisconnect);
				__args [3] = new JniArgumentValue (timeoutMs);
				__args [4] = new JniArgumentValue (retry);
				__args [5] = new JniArgumentValue (requestDelay);
				// Object arguments again pass their handles, with IntPtr.Zero standing for null.
				__args [6] = new JniArgumentValue (cardTechnology is null ? IntPtr.Zero : ((global::Java.Lang.Object) cardTechnology).Handle);
				__args [7] = new JniArgumentValue (cardType is null ? IntPtr.Zero : ((global::Java.Lang.Object) cardType).Handle);
				__args [8] = new JniArgumentValue (native_connectedDevice);
				__args [9] = new JniArgumentValue (isLeashingService);
				__args [10] = new JniArgumentValue (native_cardDataValue);
				__args [11] = new JniArgumentValue (cardDataType is null ? IntPtr.Zero : ((global::Java.Lang.Object) cardDataType).Handle);
				__args [12] = new JniArgumentValue (isUniversal);
				__args [13] = new JniArgumentValue (antiPassback is null ? IntPtr.Zero : ((global::Java.Lang.Object) antiPassback).Handle);
				__args [14] = new JniArgumentValue (enableDESFire);
				__args [15] = new JniArgumentValue (native_antiPassbackData);
				// The call runs on this instance, which must still hold a live handle. The result
				// comes back as a local reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetObject reuses an existing wrapper for the returned Java object if there is
				// one. Otherwise it builds one through the internal (IntPtr, JniHandleOwnership)
				// constructor, taking over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.LfRequestContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Same cleanup as the constructor: the temporary strings are deleted and the
				// wrappers kept alive until the call has returned, including when it throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_connectedDevice);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_cardDataValue);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_antiPassbackData);
				global::System.GC.KeepAlive (cardTechnology);
				global::System.GC.KeepAlive (cardType);
				global::System.GC.KeepAlive (cardDataType);
				global::System.GC.KeepAlive (antiPassback);
			}
		}

	}
}
