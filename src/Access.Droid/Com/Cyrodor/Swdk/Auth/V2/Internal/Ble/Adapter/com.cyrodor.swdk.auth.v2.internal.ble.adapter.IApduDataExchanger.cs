/*
 * Lets managed code call a Java object that implements IApduDataExchanger, and lets Java call back
 * into a managed implementation of the same interface. Outbound, each member looks up its Java
 * method ID once against the object's own class, packs its arguments into a stack-allocated JValue
 * array and wraps the local reference that comes back. Inbound, each n_ static turns raw JNI
 * handles back into managed objects, calls the interface member and returns a local JNI handle to
 * Java. Most members take a Kotlin Continuation last and return java.lang.Object, which is how
 * Kotlin suspend functions appear on the JVM. Byte arrays are copied across in both directions
 * around each call.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IApduDataExchanger']"
	[Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IApduDataExchanger", DoNotGenerateAcw=true)]
	internal class IApduDataExchangerInvoker : global::Java.Lang.Object, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger {
		/// <summary>
		/// Static peer metadata for the Java interface type itself. Validate checks incoming
		/// handles against this type, while method IDs are taken from the per-instance class_ref.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IApduDataExchanger", typeof (IApduDataExchangerInvoker));

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object. It is taken in the
		/// constructor and released in Dispose, and every method ID lookup below uses it, so it
		/// must be non-zero before any call.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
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
			// Reports the concrete class held in class_ref, not the interface type from _members.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the existing managed peer for the handle if the runtime has one, and otherwise
		/// wraps it. transfer decides who owns the passed reference.
		/// </summary>
		public static new global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle whose Java object does not implement
		/// the interface is rejected before any peer is created. The InvalidCastException names the
		/// actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.auth.v2.internal.ble.adapter.IApduDataExchanger"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference first and then zeroes it, so a second Dispose
			// does not delete it again. Only after that does the base release the object handle.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IApduDataExchangerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only within the current JNI
			// frame. It is promoted to a global reference for the life of the peer, and the local
			// one is deleted at once so it does not stay in the local reference table.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate shared by all instances. It is created on first request and reused after that.
		/// </summary>
		static Delegate? cb_getCurrentDataService;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate that routes a Java call of getCurrentDataService to
		/// n_GetCurrentDataService. The first call creates it, and later calls return the cached
		/// one.
		/// </summary>
		static Delegate GetGetCurrentDataServiceHandler ()
		{
			if (cb_getCurrentDataService == null)
				cb_getCurrentDataService = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrentDataService);
			return cb_getCurrentDataService;
		}

		static IntPtr n_GetCurrentDataService (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the managed peer for the Java this without taking ownership of the
			// reference, since Java still holds it.
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The managed property value goes back to Java as a new local reference, which Java
			// then owns.
			return JNIEnv.ToLocalJniHandle (__this.CurrentDataService);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache. Zero means the ID has not been looked up yet.
		/// </summary>
		IntPtr id_getCurrentDataService;
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService? CurrentDataService {
			get {
				// Looked up once per instance on first access. The JNI signature must match the
				// Java method exactly, or the lookup fails.
				if (id_getCurrentDataService == IntPtr.Zero)
					id_getCurrentDataService = JNIEnv.GetMethodID (class_ref, "getCurrentDataService", "()Lcom/cyrodor/swdk/auth/v2/internal/ble/adapter/IPelririoDataService;");
				// CallObjectMethod returns a local reference, and TransferLocalRef hands it to the
				// wrapper so it is released once wrapped.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (JNIEnv.CallObjectMethod  (Handle, id_getCurrentDataService), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_readCommandApdu_JLkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetReadCommandApdu_JLkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_readCommandApdu_JLkotlin_coroutines_Continuation_ == null)
				cb_readCommandApdu_JLkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_L) n_ReadCommandApdu_JLkotlin_coroutines_Continuation_);
			return cb_readCommandApdu_JLkotlin_coroutines_Continuation_;
		}

		static IntPtr n_ReadCommandApdu_JLkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, long timeoutMs, IntPtr native_p1)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// timeoutMs arrives as a JNI long and is passed through unchanged. The continuation is
			// borrowed with DoNotTransfer because Java still owns it.
			global::Kotlin.Coroutines.IContinuation p1 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Whatever the managed implementation returns, a finished result or the suspension
			// marker, goes back to Java as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.ReadCommandApdu (timeoutMs, p1));
		}
#pragma warning restore 0169

		IntPtr id_readCommandApdu_JLkotlin_coroutines_Continuation_;
		/// <summary>
		/// Calls readCommandApdu(long, Continuation) on the Java object. Under the Kotlin suspend
		/// convention, the return value is either the finished result or a marker showing the call
		/// suspended and will resume through p1.
		/// </summary>
		public unsafe global::Java.Lang.Object? ReadCommandApdu (long timeoutMs, global::Kotlin.Coroutines.IContinuation? p1)
		{
			if (id_readCommandApdu_JLkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_readCommandApdu_JLkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "readCommandApdu", "(JLkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			// The argument slots follow the Java parameter order: the timeout first, then the
			// continuation. For example, ReadCommandApdu(500, k) fills them as [500L, k].
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (timeoutMs);
			__args [1] = new JValue (p1);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_readCommandApdu_JLkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_runCoroutine_Lkotlin_jvm_functions_Function1_;
#pragma warning disable 0169
		static Delegate GetRunCoroutine_Lkotlin_jvm_functions_Function1_Handler ()
		{
			if (cb_runCoroutine_Lkotlin_jvm_functions_Function1_ == null)
				cb_runCoroutine_Lkotlin_jvm_functions_Function1_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RunCoroutine_Lkotlin_jvm_functions_Function1_);
			return cb_runCoroutine_Lkotlin_jvm_functions_Function1_;
		}

		/// <summary>
		/// Callback from Java. The action reference is borrowed, and the managed RunCoroutine runs
		/// synchronously with nothing returned to Java.
		/// </summary>
		static void n_RunCoroutine_Lkotlin_jvm_functions_Function1_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Jvm.Functions.IFunction1 action = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_action, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.RunCoroutine (action);
		}
#pragma warning restore 0169

		IntPtr id_runCoroutine_Lkotlin_jvm_functions_Function1_;
		/// <summary>
		/// Passes the Function1 to Java's runCoroutine. The call is void, so nothing from running
		/// the action comes back to the caller.
		/// </summary>
		public unsafe void RunCoroutine (global::Kotlin.Jvm.Functions.IFunction1 action)
		{
			if (id_runCoroutine_Lkotlin_jvm_functions_Function1_ == IntPtr.Zero)
				id_runCoroutine_Lkotlin_jvm_functions_Function1_ = JNIEnv.GetMethodID (class_ref, "runCoroutine", "(Lkotlin/jvm/functions/Function1;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (action);
			JNIEnv.CallVoidMethod  (Handle, id_runCoroutine_Lkotlin_jvm_functions_Function1_, __args);
		}

		static Delegate? cb_sendInitPackage_arrayBLkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetSendInitPackage_arrayBLkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_sendInitPackage_arrayBLkotlin_coroutines_Continuation_ == null)
				cb_sendInitPackage_arrayBLkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_SendInitPackage_arrayBLkotlin_coroutines_Continuation_);
			return cb_sendInitPackage_arrayBLkotlin_coroutines_Continuation_;
		}

		static IntPtr n_SendInitPackage_arrayBLkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_initPackage, IntPtr native_p1)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java byte array into a new managed array, which the implementation may
			// change.
			byte[] initPackage = (byte[]) JNIEnv.GetArray (native_initPackage, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Kotlin.Coroutines.IContinuation p1 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SendInitPackage (initPackage, p1));
			// Writing the managed array back after the call keeps the Java caller's array in step
			// with any changes made on the managed side. This is skipped when Java passed null.
			if (initPackage != null)
				JNIEnv.CopyArray (initPackage, native_initPackage);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_sendInitPackage_arrayBLkotlin_coroutines_Continuation_;
		public unsafe global::Java.Lang.Object? SendInitPackage (byte[]? initPackage, global::Kotlin.Coroutines.IContinuation? p1)
		{
			if (id_sendInitPackage_arrayBLkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_sendInitPackage_arrayBLkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "sendInitPackage", "([BLkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			// NewArray makes a Java copy of the managed bytes as a local reference, so Java works
			// on its own array rather than the managed one.
			IntPtr native_initPackage = JNIEnv.NewArray (initPackage);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_initPackage);
			__args [1] = new JValue (p1);
			global::Java.Lang.Object __retval = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_sendInitPackage_arrayBLkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef)!;
			// After Java returns, its array contents are copied back into initPackage so changes
			// made on the Java side reach the caller. Only then is the local reference deleted.
			// Both steps are skipped for a null array.
			if (initPackage != null) {
				JNIEnv.CopyArray (native_initPackage, initPackage);
				JNIEnv.DeleteLocalRef (native_initPackage);
			}
			return __retval;
		}

		static Delegate? cb_sendResponseApdu_arrayBJLkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetSendResponseApdu_arrayBJLkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_sendResponseApdu_arrayBJLkotlin_coroutines_Continuation_ == null)
				cb_sendResponseApdu_arrayBJLkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJL_L) n_SendResponseApdu_arrayBJLkotlin_coroutines_Continuation_);
			return cb_sendResponseApdu_arrayBJLkotlin_coroutines_Continuation_;
		}

		static IntPtr n_SendResponseApdu_arrayBJLkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_responseApdu, long timeoutMs, IntPtr native_p2)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The responseApdu bytes are copied into a managed array. The timeout passes through
			// as a long, and the continuation is borrowed.
			byte[] responseApdu = (byte[]) JNIEnv.GetArray (native_responseApdu, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Kotlin.Coroutines.IContinuation p2 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SendResponseApdu (responseApdu, timeoutMs, p2));
			// Copies any changes the managed implementation made back into the Java array before
			// returning to Java.
			if (responseApdu != null)
				JNIEnv.CopyArray (responseApdu, native_responseApdu);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_sendResponseApdu_arrayBJLkotlin_coroutines_Continuation_;
		/// <summary>
		/// Same pattern as SendInitPackage, with a timeout between the bytes and the continuation.
		/// </summary>
		public unsafe global::Java.Lang.Object? SendResponseApdu (byte[]? responseApdu, long timeoutMs, global::Kotlin.Coroutines.IContinuation? p2)
		{
			if (id_sendResponseApdu_arrayBJLkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_sendResponseApdu_arrayBJLkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "sendResponseApdu", "([BJLkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			IntPtr native_responseApdu = JNIEnv.NewArray (responseApdu);
			// Three slots in Java parameter order. For a 3-byte responseApdu and timeoutMs 500,
			// they hold [Java byte[3], 500L, p2].
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_responseApdu);
			__args [1] = new JValue (timeoutMs);
			__args [2] = new JValue (p2);
			global::Java.Lang.Object __retval = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_sendResponseApdu_arrayBJLkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef)!;
			if (responseApdu != null) {
				// The copy-back has to happen before DeleteLocalRef, because the Java array cannot
				// be read once its reference is gone.
				JNIEnv.CopyArray (native_responseApdu, responseApdu);
				JNIEnv.DeleteLocalRef (native_responseApdu);
			}
			return __retval;
		}

		static Delegate? cb_startService_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetStartService_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_startService_Lkotlin_coroutines_Continuation_ == null)
				cb_startService_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_StartService_Lkotlin_coroutines_Continuation_);
			return cb_startService_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Inbound startService takes only the continuation, which is borrowed, and returns the
		/// managed result as a local reference.
		/// </summary>
		static IntPtr n_StartService_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation p0 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.StartService (p0));
		}
#pragma warning restore 0169

		IntPtr id_startService_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// Calls the Java startService with the continuation as its only argument. The result is
		/// either the value or the suspension marker.
		/// </summary>
		public unsafe global::Java.Lang.Object? StartService (global::Kotlin.Coroutines.IContinuation? p0)
		{
			if (id_startService_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_startService_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "startService", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_startService_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_stopService_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetStopService_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_stopService_Lkotlin_coroutines_Continuation_ == null)
				cb_stopService_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_StopService_Lkotlin_coroutines_Continuation_);
			return cb_stopService_Lkotlin_coroutines_Continuation_;
		}

		static IntPtr n_StopService_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchanger> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation p0 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.StopService (p0));
		}
#pragma warning restore 0169

		IntPtr id_stopService_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// Mirrors StartService for the Java stopService, with the same single continuation
		/// argument and the same kind of result.
		/// </summary>
		public unsafe global::Java.Lang.Object? StopService (global::Kotlin.Coroutines.IContinuation? p0)
		{
			if (id_stopService_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_stopService_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "stopService", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_stopService_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
		}

	}
}
