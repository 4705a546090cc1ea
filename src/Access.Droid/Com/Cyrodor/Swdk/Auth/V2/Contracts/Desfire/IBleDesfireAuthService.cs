/*
 * Lets C# code and a Java object share one service contract, in both directions.
 * IBleDesfireAuthService adds response processing and write-command wrapping to
 * IDesfireAuthService, and IBleDesfireAuthServiceInvoker lets managed code drive a Java object
 * that implements it. Calls from managed code go through the public members: each looks up a JNI
 * method ID on first use, copies byte arrays into Java, calls the method and copies the arrays
 * back. Calls from Java go the other way, through the static n_ callbacks that the Get...Handler
 * methods hand out. Every method ID lookup depends on the per-instance global class reference,
 * which the constructor takes and Dispose releases.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IBleDesfireAuthService']"
	[Register ("com/cyrodor/swdk/auth/v2/contracts/desfire/IBleDesfireAuthService", "", "Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthServiceInvoker")]
	public partial interface IBleDesfireAuthService : global::Java.Interop.IJavaPeerable, global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IBleDesfireAuthService']/method[@name='getAuthenticator' and count(parameter)=0]"
		[Register ("getAuthenticator", "()Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer;", "GetGetAuthenticatorHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid, Culture=neutral, PublicKeyToken=null")]
		new global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer Authenticator { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IBleDesfireAuthService']/method[@name='processResponse' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("processResponse", "([B)[B", "GetProcessResponse_arrayBHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid, Culture=neutral, PublicKeyToken=null")]
		byte[] ProcessResponse (byte[] apdu);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IBleDesfireAuthService']/method[@name='setDelegate' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.desfire.contracts.IDesfireDelegate']]"
		[Register ("setDelegate", "(Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)V", "GetSetDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_Handler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		new void SetDelegate (global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate @delegate);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IBleDesfireAuthService']/method[@name='wrapWriteCmdApdu' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("wrapWriteCmdApdu", "([B)[B", "GetWrapWriteCmdApdu_arrayBHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid, Culture=neutral, PublicKeyToken=null")]
		byte[] WrapWriteCmdApdu (byte[] apdu);
	}

	/// <summary>
	/// DoNotGenerateAcw means no Java callable wrapper is produced for this type. It only wraps an
	/// object that already exists on the Java side, reached through a handle passed to the
	/// constructor or to GetObject.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/contracts/desfire/IBleDesfireAuthService", DoNotGenerateAcw=true)]
	internal class IBleDesfireAuthServiceInvoker : global::Java.Lang.Object, global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService {

		/// <summary>
		/// Names the Java interface by its JNI path. It supplies java_class_ref for the instance
		/// check in Validate and the managed peer type that ThresholdType returns.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/contracts/desfire/IBleDesfireAuthService", typeof (IBleDesfireAuthServiceInvoker));

		/// <summary>
		/// This is the class of the interface itself, not of the wrapped object's class, and
		/// Validate is its only user here.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance runtime class held in class_ref, not the interface class from
		/// _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class. Every GetMethodID call below
		/// resolves against it, so it must stay valid from the constructor until Dispose clears it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Turns a raw JNI handle into a managed peer typed as the interface. transfer decides
		/// whether the given reference is taken over or left with the caller.
		/// </summary>
		public static global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor call, so a handle whose object does not implement the
		/// Java interface is rejected before any peer exists. The InvalidCastException message
		/// names the object's actual class and the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.auth.v2.contracts.desfire.IBleDesfireAuthService"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference and zeroes the field before base disposal. A second
		/// Dispose then finds IntPtr.Zero and does not delete the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that lives only as long as the current JNI
		/// frame. It is promoted to a global reference kept for the object's lifetime, and the
		/// local one is freed at once.
		/// </summary>
		public IBleDesfireAuthServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Holding the delegate in a static field makes every request get the same instance. It
		/// also keeps that delegate reachable while native code may still call it.
		/// </summary>
		static Delegate cb_getAuthenticator;
#pragma warning disable 0169
		/// <summary>
		/// Builds the marshaling delegate on the first request only; every later request returns
		/// the cached one.
		/// </summary>
		static Delegate GetGetAuthenticatorHandler ()
		{
			if (cb_getAuthenticator == null)
				cb_getAuthenticator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuthenticator);
			return cb_getAuthenticator;
		}

		/// <summary>
		/// Java calls this when it invokes getAuthenticator on a managed implementation. It wraps
		/// the Java this without taking ownership, reads the property and returns the result as a
		/// new local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetAuthenticator (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Authenticator);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero means the ID has not been looked up yet. After the first call it is reused for this
		/// instance only, because each invoker resolves against its own class_ref.
		/// </summary>
		IntPtr id_getAuthenticator;
		/// <summary>
		/// TransferLocalRef lets the returned wrapper take over the local reference from
		/// CallObjectMethod, so the reference does not pile up in the current frame.
		/// </summary>
		public unsafe global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer Authenticator {
			get {
				if (id_getAuthenticator == IntPtr.Zero)
					id_getAuthenticator = JNIEnv.GetMethodID (class_ref, "getAuthenticator", "()Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer;");
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer> (JNIEnv.CallObjectMethod (Handle, id_getAuthenticator), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_processResponse_arrayB;
#pragma warning disable 0169
		static Delegate GetProcessResponse_arrayBHandler ()
		{
			if (cb_processResponse_arrayB == null)
				cb_processResponse_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ProcessResponse_arrayB);
			return cb_processResponse_arrayB;
		}

		/// <summary>
		/// Java passes references it still owns, hence DoNotTransfer. The Java array is copied into
		/// a managed byte[], the implementation runs, and its result becomes a new Java array. The
		/// managed input is then written back, so in-place edits to apdu reach the Java caller.
		/// </summary>
		static IntPtr n_ProcessResponse_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_apdu)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] apdu = (byte[]) JNIEnv.GetArray (native_apdu, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = JNIEnv.NewArray (__this.ProcessResponse (apdu));
			if (apdu != null)
				JNIEnv.CopyArray (apdu, native_apdu);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_processResponse_arrayB;
		/// <summary>
		/// apdu is copied into a fresh Java array, processResponse runs, and the returned Java
		/// array is converted to byte[] while its local reference is released. With a 4-byte apdu,
		/// the 4 elements go out, and whatever Java left in them is copied back into the caller's
		/// buffer.
		/// </summary>
		public unsafe byte[] ProcessResponse (byte[] apdu)
		{
			if (id_processResponse_arrayB == IntPtr.Zero)
				id_processResponse_arrayB = JNIEnv.GetMethodID (class_ref, "processResponse", "([B)[B");
			IntPtr native_apdu = JNIEnv.NewArray (apdu);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_apdu);
			var __rm = JNIEnv.CallObjectMethod (Handle, id_processResponse_arrayB, __args);
			var __ret = (byte[]) JNIEnv.GetArray (__rm, JniHandleOwnership.TransferLocalRef, typeof (byte));
			// The copy-back has to come before DeleteLocalRef, because after deletion native_apdu
			// no longer refers to the Java array. Both steps run only for a non-null apdu.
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
		/// Java calls this for setDelegate on a managed implementation. Both this and the delegate
		/// are wrapped without ownership, since the Java caller still holds those references.
		/// </summary>
		static void n_SetDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_ (IntPtr jnienv, IntPtr native__this, IntPtr native__delegate)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate @delegate = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate> (native__delegate, JniHandleOwnership.DoNotTransfer);
			__this.SetDelegate (@delegate);
		}
#pragma warning restore 0169

		IntPtr id_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_;
		/// <summary>
		/// A null delegate goes to Java as a null reference. Any other value is cast to
		/// Java.Lang.Object to get its handle, so a delegate that is not a Java.Lang.Object
		/// subclass makes the cast throw InvalidCastException.
		/// </summary>
		public unsafe void SetDelegate (global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate @delegate)
		{
			if (id_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_ == IntPtr.Zero)
				id_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_ = JNIEnv.GetMethodID (class_ref, "setDelegate", "(Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (@delegate == null ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_, __args);
		}

		static Delegate cb_wrapWriteCmdApdu_arrayB;
#pragma warning disable 0169
		static Delegate GetWrapWriteCmdApdu_arrayBHandler ()
		{
			if (cb_wrapWriteCmdApdu_arrayB == null)
				cb_wrapWriteCmdApdu_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_WrapWriteCmdApdu_arrayB);
			return cb_wrapWriteCmdApdu_arrayB;
		}

		/// <summary>
		/// Follows the same copy-in, call, copy-back order as n_ProcessResponse_arrayB, but calls
		/// WrapWriteCmdApdu on the managed implementation.
		/// </summary>
		static IntPtr n_WrapWriteCmdApdu_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_apdu)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] apdu = (byte[]) JNIEnv.GetArray (native_apdu, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = JNIEnv.NewArray (__this.WrapWriteCmdApdu (apdu));
			if (apdu != null)
				JNIEnv.CopyArray (apdu, native_apdu);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_wrapWriteCmdApdu_arrayB;
		/// <summary>
		/// Marshals exactly like ProcessResponse, but calls wrapWriteCmdApdu. The caller's array
		/// still receives any changes Java made to it.
		/// </summary>
		public unsafe byte[] WrapWriteCmdApdu (byte[] apdu)
		{
			if (id_wrapWriteCmdApdu_arrayB == IntPtr.Zero)
				id_wrapWriteCmdApdu_arrayB = JNIEnv.GetMethodID (class_ref, "wrapWriteCmdApdu", "([B)[B");
			IntPtr native_apdu = JNIEnv.NewArray (apdu);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_apdu);
			var __rm = JNIEnv.CallObjectMethod (Handle, id_wrapWriteCmdApdu_arrayB, __args);
			var __ret = (byte[]) JNIEnv.GetArray (__rm, JniHandleOwnership.TransferLocalRef, typeof (byte));
			if (apdu != null) {
				JNIEnv.CopyArray (native_apdu, apdu);
				JNIEnv.DeleteLocalRef (native_apdu);
			}
			return __ret;
		}

		/// <summary>
		/// Close and ProcessCommand implement the members inherited from IDesfireAuthService. They
		/// resolve against this instance's class_ref just as the BLE-specific members do.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		IntPtr id_close;
		/// <summary>
		/// close takes no arguments and returns nothing, so the call needs no argument buffer and
		/// no result conversion.
		/// </summary>
		public unsafe void Close ()
		{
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
		/// The explicit cast calls ProcessCommand through IDesfireAuthService, the interface that
		/// declares it; IBleDesfireAuthService does not redeclare it.
		/// </summary>
		static IntPtr n_ProcessCommand_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_apdu)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] apdu = (byte[]) JNIEnv.GetArray (native_apdu, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = JNIEnv.NewArray (((global::Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthService) __this).ProcessCommand (apdu));
			if (apdu != null)
				JNIEnv.CopyArray (apdu, native_apdu);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_processCommand_arrayB;
		/// <summary>
		/// Uses the same array round trip as ProcessResponse, against the processCommand method ID
		/// cached for this instance.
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

	}
}
