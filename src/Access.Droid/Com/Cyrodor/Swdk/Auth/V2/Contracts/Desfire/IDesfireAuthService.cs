/*
 * Lets C# code call a Java service contract that exposes an authenticator getter, close, command
 * processing and delegate setting. IDesfireAuthServiceInvoker wraps a Java object that implements
 * it and forwards each member over JNI. Each Java method is resolved once per invoker, against the
 * object's own runtime class, and its ID is cached. The static n_ callbacks carry calls from Java
 * into managed implementations. Byte arrays are copied into Java before a call and back
 * afterwards, so in-place changes by the callee reach the caller. The constructor's global class
 * reference must stay alive until Dispose releases it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDesfireAuthService']"
	[Register ("com/cyrodor/swdk/auth/v2/contracts/desfire/IDesfireAuthService", "", "Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthServiceInvoker")]
	public partial interface IDesfireAuthService : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDesfireAuthService']/method[@name='getAuthenticator' and count(parameter)=0]"
		[Register ("getAuthenticator", "()Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer;", "GetGetAuthenticatorHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid, Culture=neutral, PublicKeyToken=null")]
		// The getter's JNI signature "()Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer;"
		// is shared with the redeclaration in IBleDesfireAuthService. If either one changes,
		// both must change together. Close, ProcessCommand and SetDelegate all dispatch
		// through IDesfireAuthServiceInvoker. ProcessCommand accepts a nullable APDU array but
		// declares a non-null byte array result. The delegate passed to SetDelegate is
		// nullable.
		global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer Authenticator { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDesfireAuthService']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid, Culture=neutral, PublicKeyToken=null")]
		void Close ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDesfireAuthService']/method[@name='processCommand' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("processCommand", "([B)[B", "GetProcessCommand_arrayBHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid, Culture=neutral, PublicKeyToken=null")]
		byte[] ProcessCommand (byte[] apdu);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDesfireAuthService']/method[@name='setDelegate' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.desfire.contracts.IDesfireDelegate']]"
		[Register ("setDelegate", "(Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)V", "GetSetDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_Handler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid, Culture=neutral, PublicKeyToken=null")]
		void SetDelegate (global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate @delegate);
	}

	/// <summary>
	/// Wraps an object that already exists on the Java side; no Java callable wrapper is produced
	/// for this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/contracts/desfire/IDesfireAuthService", DoNotGenerateAcw=true)]
	internal class IDesfireAuthServiceInvoker : global::Java.Lang.Object, global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService {

		/// <summary>
		/// Identifies the Java interface by JNI path. java_class_ref and ThresholdType are both
		/// read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/contracts/desfire/IDesfireAuthService", typeof (IDesfireAuthServiceInvoker));

		/// <summary>
		/// The interface's own class, used only for the instance check in Validate; method lookups
		/// use class_ref instead.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Holds the wrapped object's concrete class as a global reference. It is zero only before
		/// construction finishes and after Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService> (handle, transfer);
		}

		/// <summary>
		/// An object that does not implement the interface fails here with InvalidCastException,
		/// before the base constructor stores the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.auth.v2.contracts.desfire.IDesfireAuthService"));
			return handle;
		}

		/// <summary>
		/// Zeroing the field after deleting the reference keeps a repeated Dispose from freeing it
		/// twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The local class reference is valid only in the current JNI frame, so it is kept as a
		/// global reference and the local copy is deleted straight away.
		/// </summary>
		public IDesfireAuthServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getAuthenticator;
#pragma warning disable 0169
		/// <summary>
		/// On the first request the delegate is created and stored; later requests return the
		/// stored instance, which the static field also keeps alive.
		/// </summary>
		static Delegate GetGetAuthenticatorHandler ()
		{
			if (cb_getAuthenticator == null)
				cb_getAuthenticator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuthenticator);
			return cb_getAuthenticator;
		}

		/// <summary>
		/// Wraps Java's this without ownership, reads Authenticator and hands back a fresh local
		/// reference to the result.
		/// </summary>
		static IntPtr n_GetAuthenticator (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Authenticator);
		}
#pragma warning restore 0169

		/// <summary>
		/// Starts at zero; the first read of Authenticator fills it in and every later read skips
		/// the lookup.
		/// </summary>
		IntPtr id_getAuthenticator;
		public unsafe global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer Authenticator {
			get {
				if (id_getAuthenticator == IntPtr.Zero)
					id_getAuthenticator = JNIEnv.GetMethodID (class_ref, "getAuthenticator", "()Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer;");
				// TransferLocalRef gives the returned local reference to the wrapper that
				// GetObject builds.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer> (JNIEnv.CallObjectMethod (Handle, id_getAuthenticator), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Java's call to close on a managed implementation lands here and is forwarded unchanged.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		IntPtr id_close;
		public unsafe void Close ()
		{
			// The first Close looks up close()V on class_ref; later calls reuse the stored ID.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_close);
		}

		static Delegate cb_processCommand_arrayB;
#pragma warning disable 0169
		static Delegate GetProcessCommand_arrayBHandler ()
		{
			if (cb_processCommand_arrayB == null)
				cb_processCommand_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ProcessCommand_arrayB);
			return cb_processCommand_arrayB;
		}

		/// <summary>
		/// The Java array is copied into managed memory, and the result is returned as a new Java
		/// array. Afterwards the managed apdu is copied back, so edits by the implementation reach
		/// the Java array.
		/// </summary>
		static IntPtr n_ProcessCommand_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_apdu)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] apdu = (byte[]) JNIEnv.GetArray (native_apdu, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = JNIEnv.NewArray (__this.ProcessCommand (apdu));
			if (apdu != null)
				JNIEnv.CopyArray (apdu, native_apdu);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_processCommand_arrayB;
		/// <summary>
		/// For a non-null apdu, the temporary Java array is copied back into the caller's buffer
		/// and only then deleted. The result's local reference is consumed by GetArray through
		/// TransferLocalRef.
		/// </summary>
		public unsafe byte[] ProcessCommand (byte[] apdu)
		{
			if (id_processCommand_arrayB == IntPtr.Zero)
				id_processCommand_arrayB = JNIEnv.GetMethodID (class_ref, "processCommand", "([B)[B");
			IntPtr native_apdu = JNIEnv.NewArray (apdu);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_apdu);
			var __rm = JNIEnv.CallObjectMethod (Handle, id_processCommand_arrayB, __args);
			var __ret = (byte[]) JNIEnv.GetArray (__rm, JniHandleOwnership.TransferLocalRef, typeof (byte));
			if (apdu != null) {
				JNIEnv.CopyArray (native_apdu, apdu);
				JNIEnv.DeleteLocalRef (native_apdu);
			}
			return __ret;
		}

		static Delegate cb_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_;
#pragma warning disable 0169
		static Delegate GetSetDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_Handler ()
		{
			if (cb_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_ == null)
				cb_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_);
			return cb_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_;
		}

		/// <summary>
		/// Neither reference is taken over, because the Java caller still holds both.
		/// </summary>
		static void n_SetDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_ (IntPtr jnienv, IntPtr native__this, IntPtr native__delegate)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate @delegate = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate> (native__delegate, JniHandleOwnership.DoNotTransfer);
			__this.SetDelegate (@delegate);
		}
#pragma warning restore 0169

		IntPtr id_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_;
		/// <summary>
		/// Null becomes a Java null. Any other delegate must be a Java.Lang.Object, or the cast
		/// that reads its handle throws InvalidCastException.
		/// </summary>
		public unsafe void SetDelegate (global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate @delegate)
		{
			if (id_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_ == IntPtr.Zero)
				id_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_ = JNIEnv.GetMethodID (class_ref, "setDelegate", "(Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (@delegate == null ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_, __args);
		}

	}
}
