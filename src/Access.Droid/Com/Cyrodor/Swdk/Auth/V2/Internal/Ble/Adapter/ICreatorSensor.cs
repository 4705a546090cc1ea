/*
 * Lets .NET code implement a Kotlin sensor type with four suspend operations and lets .NET code
 * call Java objects of that type. For each operation, Java reaches a managed override through a
 * lazily created static delegate and its n_ marshaler. The handler getter's name is given in the
 * method's Register attribute. ICreatorSensorInvoker works the other way: it wraps an existing
 * Java object and forwards each call to Java through JNI. Every operation takes a Kotlin
 * Continuation last and returns a Java object, which is how a Kotlin suspend function looks from
 * JNI. Both directions depend on the exact Java names, including the hashed suffix such as
 * -t3GQkyU, and on the JNI signature strings.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter {
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/ICreatorSensor", DoNotGenerateAcw=true)]
	public abstract class ICreatorSensor : Java.Lang.Object {

		/// <summary>
		/// Cached marshaling delegate for getTransportKey. It stays null until the runtime first
		/// asks for the handler, then the same delegate serves every later call from Java.
		/// </summary>
		static Delegate? cb_getTransportKey_x45_t3GQkyU_IILkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this getter by the name written in the Register attribute on
		/// GetTransportKey, so renaming it breaks registration. The cast picks the native shape:
		/// env and this pointers, two unsigned ints, one object, returning an object.
		/// </summary>
		static Delegate? GetGetTransportKey_IILkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_getTransportKey_x45_t3GQkyU_IILkotlin_coroutines_Continuation_ is null)
				cb_getTransportKey_x45_t3GQkyU_IILkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPiiL_L) n_GetTransportKey_IILkotlin_coroutines_Continuation_);
			return cb_getTransportKey_x45_t3GQkyU_IILkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Entry point when Java calls getTransportKey on a Java object backed by a managed
		/// subclass. A Kotlin UInt travels as a 32-bit Java int, so 4294967295 arrives here with
		/// the same bits Java would print as -1.
		/// </summary>
		static IntPtr n_GetTransportKey_IILkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, uint major, uint minor, IntPtr native_p2)
		{
			// DoNotTransfer because these handles are local references owned by the calling JNI
			// frame; the wrapper must not delete them.
			var __this = global::Java.Lang.Object.GetObject<Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.ICreatorSensor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The continuation is only wrapped, not inspected, and is handed unchanged to the
			// override, which must resume it or return a result.
			global::Kotlin.Coroutines.IContinuation? p2 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? __ret = __this.GetTransportKey (major, minor, p2);
			// The managed result goes back to Java as a fresh local reference, which the JVM frees
			// when this native call returns.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached marshaling delegate for updateConfigurationTime, built on first request and then
		/// reused.
		/// </summary>
		static Delegate? cb_updateConfigurationTime_x45_qNPu7Do_JIILjava_lang_String_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		/// <summary>
		/// The marshal shape is a long, two unsigned ints, then two objects (the identifier string
		/// and the continuation), returning an object.
		/// </summary>
		static Delegate? GetUpdateConfigurationTime_JIILjava_lang_String_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_updateConfigurationTime_x45_qNPu7Do_JIILjava_lang_String_Lkotlin_coroutines_Continuation_ is null)
				cb_updateConfigurationTime_x45_qNPu7Do_JIILjava_lang_String_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJiiLL_L) n_UpdateConfigurationTime_JIILjava_lang_String_Lkotlin_coroutines_Continuation_);
			return cb_updateConfigurationTime_x45_qNPu7Do_JIILjava_lang_String_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Java-to-managed entry for updateConfigurationTime. The argument order must match the JNI
		/// signature (JIILjava/lang/String;...) in the Register attribute.
		/// </summary>
		static IntPtr n_UpdateConfigurationTime_JIILjava_lang_String_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, long time, uint major, uint minor, IntPtr native_identifier, IntPtr native_p4)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.ICreatorSensor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java string is copied into a managed string; the Java reference itself stays
			// owned by the caller.
			string? identifier = JNIEnv.GetString (native_identifier, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p4 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p4, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? __ret = __this.UpdateConfigurationTime (time, major, minor, identifier!, p4);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached marshaling delegate for updateSilentMode, built on first request and then reused.
		/// </summary>
		static Delegate? cb_updateSilentMode_x45_qNPu7Do_IIILjava_lang_String_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		/// <summary>
		/// Here the first value is a signed int (I), unlike the unsigned major and minor (i),
		/// matching the int responseValue parameter.
		/// </summary>
		static Delegate? GetUpdateSilentMode_IIILjava_lang_String_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_updateSilentMode_x45_qNPu7Do_IIILjava_lang_String_Lkotlin_coroutines_Continuation_ is null)
				cb_updateSilentMode_x45_qNPu7Do_IIILjava_lang_String_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIiiLL_L) n_UpdateSilentMode_IIILjava_lang_String_Lkotlin_coroutines_Continuation_);
			return cb_updateSilentMode_x45_qNPu7Do_IIILjava_lang_String_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Java-to-managed entry for updateSilentMode; same flow as updateConfigurationTime but
		/// with an int response value in front.
		/// </summary>
		static IntPtr n_UpdateSilentMode_IIILjava_lang_String_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, int responseValue, uint major, uint minor, IntPtr native_identifier, IntPtr native_p4)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.ICreatorSensor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? identifier = JNIEnv.GetString (native_identifier, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p4 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p4, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? __ret = __this.UpdateSilentMode (responseValue, major, minor, identifier!, p4);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached marshaling delegate for updateUniversalSupport, built on first request and then
		/// reused.
		/// </summary>
		static Delegate? cb_updateUniversalSupport_x45_qNPu7Do_ZIILjava_lang_String_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		/// <summary>
		/// The first value is a JNI boolean (Z), marshaled as a managed bool.
		/// </summary>
		static Delegate? GetUpdateUniversalSupport_ZIILjava_lang_String_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_updateUniversalSupport_x45_qNPu7Do_ZIILjava_lang_String_Lkotlin_coroutines_Continuation_ is null)
				cb_updateUniversalSupport_x45_qNPu7Do_ZIILjava_lang_String_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZiiLL_L) n_UpdateUniversalSupport_ZIILjava_lang_String_Lkotlin_coroutines_Continuation_);
			return cb_updateUniversalSupport_x45_qNPu7Do_ZIILjava_lang_String_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Java-to-managed entry for updateUniversalSupport; resolves the managed peer and forwards
		/// the flag, version pair, identifier and continuation.
		/// </summary>
		static IntPtr n_UpdateUniversalSupport_ZIILjava_lang_String_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, bool enableUniversal, uint major, uint minor, IntPtr native_identifier, IntPtr native_p4)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.ICreatorSensor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? identifier = JNIEnv.GetString (native_identifier, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p4 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p4, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? __ret = __this.UpdateUniversalSupport (enableUniversal, major, minor, identifier!, p4);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='ICreatorSensor']/method[@name='getTransportKey' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='kotlin.coroutines.Continuation&lt;? super com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.TransportKey&gt;']"
		[global::Android.Runtime.Register ("getTransportKey-t3GQkyU", "(IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetGetTransportKey_IILkotlin_coroutines_Continuation_Handler")]
		public abstract Java.Lang.Object? GetTransportKey (uint major, uint minor, Kotlin.Coroutines.IContinuation? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='ICreatorSensor']/method[@name='updateConfigurationTime' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']"
		[global::Android.Runtime.Register ("updateConfigurationTime-qNPu7Do", "(JIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetUpdateConfigurationTime_JIILjava_lang_String_Lkotlin_coroutines_Continuation_Handler")]
		public abstract Java.Lang.Object? UpdateConfigurationTime (long time, uint major, uint minor, string identifier, Kotlin.Coroutines.IContinuation? p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='ICreatorSensor']/method[@name='updateSilentMode' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']"
		[global::Android.Runtime.Register ("updateSilentMode-qNPu7Do", "(IIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetUpdateSilentMode_IIILjava_lang_String_Lkotlin_coroutines_Continuation_Handler")]
		public abstract Java.Lang.Object? UpdateSilentMode (int responseValue, uint major, uint minor, string identifier, Kotlin.Coroutines.IContinuation? p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='ICreatorSensor']/method[@name='updateUniversalSupport' and count(parameter)=5 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']"
		[global::Android.Runtime.Register ("updateUniversalSupport-qNPu7Do", "(ZIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetUpdateUniversalSupport_ZIILjava_lang_String_Lkotlin_coroutines_Continuation_Handler")]
		public abstract Java.Lang.Object? UpdateUniversalSupport (bool enableUniversal, uint major, uint minor, string identifier, Kotlin.Coroutines.IContinuation? p4);

		/// <summary>
		/// JNI handle of the Java class, taken from the shared member table so that no extra global
		/// reference is created here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this type's JNI member table, through which the runtime resolves method and
		/// constructor ids; the invoker overrides it with its own table.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused members", Justification = "Instance members are invoked from JNI")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares ThresholdClass and ThresholdType with an instance's actual type to
		/// tell this binding type apart from managed subclasses.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the wrapper whether it takes over the
		/// given JNI reference.
		/// </summary>
		protected ICreatorSensor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Member table for the Java class, created when the type initializes; class_ref,
		/// JniPeerMembers and the constructor all read it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/ICreatorSensor", typeof (ICreatorSensor));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='ICreatorSensor']/constructor[@name='ICreatorSensor' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ICreatorSensor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object already exists, for example when Java created
			// the object and is activating its managed peer, so a second Java instance must not be
			// made.
			if (Handle != IntPtr.Zero)
				return;

			// "()V" selects the Java no-argument constructor.
			const string __id = "()V";
			// Passing GetType() lets a managed subclass get an instance of its own Java class
			// rather than the abstract base.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The handle must be set before FinishCreateInstance, which runs the Java constructor
			// on this object. TransferLocalRef hands the local reference to the wrapper.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

	}

	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/ICreatorSensor", DoNotGenerateAcw=true)]
	internal class ICreatorSensorInvoker : ICreatorSensor {
		/// <summary>
		/// Wraps the given handle with the ownership that transfer describes.
		/// </summary>
		public ICreatorSensorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// Separate member table keyed to the invoker type, so method ids are looked up for calls
		/// made from this wrapper.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/ICreatorSensor", typeof (ICreatorSensorInvoker));

		/// <summary>
		/// Exposes the invoker's own member table in place of the base class's.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused members", Justification = "Instance members are invoked from JNI")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the invoker type so the runtime treats this object as the binding, not as a
		/// managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='ICreatorSensor']/method[@name='getTransportKey' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='kotlin.coroutines.Continuation&lt;? super com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.TransportKey&gt;']"
		[global::Android.Runtime.Register ("getTransportKey-t3GQkyU", "(IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public sealed override unsafe Java.Lang.Object? GetTransportKey (uint major, uint minor, Kotlin.Coroutines.IContinuation? p2)
		{
			// The id joins the Java method name and its JNI signature; both must match the Java
			// class exactly or the lookup fails at call time.
			const string __id = "getTransportKey-t3GQkyU.(IILkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			try {
				// Three arguments are built on the stack in Java parameter order.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (major);
				__args [1] = new JniArgumentValue (minor);
				// A null continuation is passed to Java as a null reference.
				__args [2] = new JniArgumentValue (p2 is null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The call is made without virtual dispatch, using the method id from this type's
				// member table.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets the wrapper own and release the returned local reference.
				// Per the Continuation type, the value is either the transport key or a marker
				// showing the call suspended.
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p2 reachable until the JNI call has finished, so its Java reference is not
				// released while Java still uses it.
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='ICreatorSensor']/method[@name='updateConfigurationTime' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']"
		[global::Android.Runtime.Register ("updateConfigurationTime-qNPu7Do", "(JIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public sealed override unsafe Java.Lang.Object? UpdateConfigurationTime (long time, uint major, uint minor, string identifier, Kotlin.Coroutines.IContinuation? p4)
		{
			// Id for updateConfigurationTime; the signature places the long time first.
			const string __id = "updateConfigurationTime-qNPu7Do.(JIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			// Creates a Java copy of identifier as a local reference; it is deleted in the finally
			// block even if the call throws.
			var native_identifier = JNIEnv.NewString (identifier);
			try {
				// Five arguments in Java order: time, major, minor, identifier, continuation.
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (time);
				__args [1] = new JniArgumentValue (major);
				__args [2] = new JniArgumentValue (minor);
				__args [3] = new JniArgumentValue (native_identifier);
				__args [4] = new JniArgumentValue (p4 is null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Freeing the string reference right away keeps repeated calls from filling the
				// JNI local reference table.
				JNIEnv.DeleteLocalRef (native_identifier);
				GC.KeepAlive (p4);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='ICreatorSensor']/method[@name='updateSilentMode' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']"
		[global::Android.Runtime.Register ("updateSilentMode-qNPu7Do", "(IIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public sealed override unsafe Java.Lang.Object? UpdateSilentMode (int responseValue, uint major, uint minor, string identifier, Kotlin.Coroutines.IContinuation? p4)
		{
			// Id for updateSilentMode; same flow as updateConfigurationTime, with a signed int
			// first.
			const string __id = "updateSilentMode-qNPu7Do.(IIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			// Local Java string for identifier, released in the finally block.
			var native_identifier = JNIEnv.NewString (identifier);
			try {
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (responseValue);
				__args [1] = new JniArgumentValue (major);
				__args [2] = new JniArgumentValue (minor);
				__args [3] = new JniArgumentValue (native_identifier);
				__args [4] = new JniArgumentValue (p4 is null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the identifier string and keeps the continuation alive until the call
				// has returned.
				JNIEnv.DeleteLocalRef (native_identifier);
				GC.KeepAlive (p4);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='ICreatorSensor']/method[@name='updateUniversalSupport' and count(parameter)=5 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']"
		[global::Android.Runtime.Register ("updateUniversalSupport-qNPu7Do", "(ZIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public sealed override unsafe Java.Lang.Object? UpdateUniversalSupport (bool enableUniversal, uint major, uint minor, string identifier, Kotlin.Coroutines.IContinuation? p4)
		{
			// Id for updateUniversalSupport; the flag travels as a JNI boolean (Z).
			const string __id = "updateUniversalSupport-qNPu7Do.(ZIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			// Local Java string for identifier, released in the finally block.
			var native_identifier = JNIEnv.NewString (identifier);
			try {
				var __args = stackalloc JniArgumentValue [5];
				// The bool is wrapped as a JNI boolean argument in first position.
				__args [0] = new JniArgumentValue (enableUniversal);
				__args [1] = new JniArgumentValue (major);
				__args [2] = new JniArgumentValue (minor);
				__args [3] = new JniArgumentValue (native_identifier);
				__args [4] = new JniArgumentValue (p4 is null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Same cleanup order as the other update calls: delete the string reference, then
				// end the continuation's guaranteed lifetime.
				JNIEnv.DeleteLocalRef (native_identifier);
				GC.KeepAlive (p4);
			}
		}

	}
}
