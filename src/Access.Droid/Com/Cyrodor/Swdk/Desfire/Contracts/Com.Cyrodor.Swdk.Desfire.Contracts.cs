/*
 * Lets managed code and Java code call each other over JNI through a set of Java interfaces and
 * their Kotlin companion and default-implementation classes. For calls from C# into Java, each
 * invoker class wraps a Java object handle. It looks up each Java method ID on first use, against
 * the object's own runtime class, and calls it with arguments converted to JNI values. For calls
 * from Java into C#, each n_ method finds the managed peer for the incoming handle and forwards to
 * the interface method, through a delegate that a Get...Handler method builds once and caches in a
 * static field. The companion wrappers reach Kotlin objects through a static Companion field and
 * call their create methods, keeping arguments alive and copying arrays back in finally blocks.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Desfire.Contracts {
	/// <summary>
	/// Wraps the Java class IDesfireDelegate$DefaultImpls, whose static onSelectService takes the
	/// delegate as an explicit first argument. DoNotGenerateAcw marks it as binding an existing
	/// Java class, so no Java wrapper class is produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/contracts/IDesfireDelegate$DefaultImpls", DoNotGenerateAcw=true)]
	public sealed class DesfireDelegateDefaultImpls : global::Java.Lang.Object {
		/// <summary>
		/// Lookup table keyed by the JNI class name; it resolves the Java class and the static
		/// method used by OnSelectService below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/contracts/IDesfireDelegate$DefaultImpls", typeof (DesfireDelegateDefaultImpls));

		/// <summary>
		/// JNI handle of the Java class, exposed to other types in this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// JniPeerMembers, ThresholdClass and ThresholdType tell the Java.Lang.Object base which
		/// Java class and managed type this peer belongs to; here all three come from the same
		/// static _members.
		/// </summary>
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

		/// <summary>
		/// Used when an existing Java reference is wrapped; transfer says whether this peer takes
		/// over the given reference or leaves it with the caller.
		/// </summary>
		internal DesfireDelegateDefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.contracts']/interface[@name='IDesfireDelegate.DefaultImpls']/method[@name='onSelectService' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.desfire.contracts.IDesfireDelegate']]"
		[Register ("onSelectService", "(Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)V", "")]
		public static unsafe void OnSelectService (global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate _this)
		{
			// Builds a one-slot JNI argument array on the stack. A null _this is sent as a Java
			// null (IntPtr.Zero); otherwise the peer's Java handle is passed to the static Java
			// method with the given signature.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
				_members.StaticMethods.InvokeVoidMethod ("onSelectService.(Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)V", __args);
			} finally {
				// Keeps _this reachable until the Java call has returned, so its handle cannot be
				// released by a collection while Java still uses it.
				GC.KeepAlive (_this);
			}
		}

	}
}

namespace Com.Cyrodor.Swdk.Desfire.Contracts {
	/// <summary>
	/// Implements IDesfireDelegate on top of any Java object that implements the Java interface,
	/// forwarding each managed call to the Java method of the same name; it also builds the
	/// delegates used when Java calls these methods.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/contracts/IDesfireDelegate", DoNotGenerateAcw=true)]
	internal class IDesfireDelegateInvoker : global::Java.Lang.Object, IDesfireDelegate {

		/// <summary>
		/// Lookup table for the interface class itself; Validate checks incoming handles against
		/// it, while calls go through the per-instance class_ref.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/contracts/IDesfireDelegate", typeof (IDesfireDelegateInvoker));

		static IntPtr java_class_ref {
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
			// Returns the per-instance runtime class rather than the interface class, so lookups
			// made by the base class resolve against the concrete Java implementation.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, created in the constructor
		/// and deleted in Dispose; every method ID below is looked up against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for a Java handle; transfer decides whether the given reference
		/// is taken over.
		/// </summary>
		public static new IDesfireDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDesfireDelegate> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor and throws InvalidCastException naming the object's
		/// actual Java class when the handle does not implement the interface, so an invoker never
		/// wraps an unrelated object.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.desfire.contracts.IDesfireDelegate"));
			return handle;
		}

		/// <summary>
		/// The field is cleared after the delete, so a second Dispose sees IntPtr.Zero and skips
		/// it; the base class then releases the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDesfireDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. Promoting it to a global reference lets class_ref outlive this call, and the
			// local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed onClosed calls; it stays null until the handler
		/// getter first runs.
		/// </summary>
		static Delegate cb_onClosed;
		/// <summary>
		/// Creates the marshalling delegate around n_OnClosed once through JNINativeWrapper and
		/// returns that same instance on every later call.
		/// </summary>
		static Delegate GetOnClosedHandler ()
		{
			if (cb_onClosed == null)
				cb_onClosed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnClosed);
			return cb_onClosed;
		}

		/// <summary>
		/// Entry point for a Java call to onClosed. It finds the managed object for native__this
		/// without taking over the caller's reference and invokes OnClosed on it.
		/// </summary>
		static void n_OnClosed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnClosed ();
		}

		/// <summary>
		/// Method ID for onClosed; it stays IntPtr.Zero until the first call looks it up.
		/// </summary>
		IntPtr id_onClosed;
		public void OnClosed ()
		{
			// Looks up the ID on first use and reuses it afterwards; no arguments are passed,
			// matching the ()V signature.
			if (id_onClosed == IntPtr.Zero)
				id_onClosed = JNIEnv.GetMethodID (class_ref, "onClosed", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onClosed);
		}

		static Delegate cb_onConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_;
		static Delegate GetOnConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_Handler ()
		{
			if (cb_onConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ == null)
				cb_onConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_);
			return cb_onConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_;
		}

		/// <summary>
		/// Both handles are wrapped with DoNotTransfer, so the JNI local references stay owned by
		/// the Java caller.
		/// </summary>
		static void n_OnConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_info)
		{
			global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo? info = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo> (native_info, JniHandleOwnership.DoNotTransfer)!;
			__this.OnConnected (info);
		}

		IntPtr id_onConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_;
		/// <summary>
		/// Same lazy ID lookup as OnClosed. The single argument goes into a stack-allocated JValue
		/// built from info, and the void method is then called on the wrapped Java object.
		/// </summary>
		public unsafe void OnConnected (global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo? info)
		{
			if (id_onConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ == IntPtr.Zero)
				id_onConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ = JNIEnv.GetMethodID (class_ref, "onConnected", "(Lcom/cyrodor/swdk/desfire/models/TransactionInfo;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (info);
			JNIEnv.CallVoidMethod (Handle, id_onConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_, __args);
		}

		/// <summary>
		/// Same caching pattern as the onConnected delegate, here for onError.
		/// </summary>
		static Delegate cb_onError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_;
		static Delegate GetOnError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_Handler ()
		{
			if (cb_onError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ == null)
				cb_onError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_);
			return cb_onError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_;
		}

		/// <summary>
		/// Forwards a Java onError call to the managed OnError with the wrapped TransactionInfo.
		/// </summary>
		static void n_OnError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_info)
		{
			global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo? info = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo> (native_info, JniHandleOwnership.DoNotTransfer)!;
			__this.OnError (info);
		}

		IntPtr id_onError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_;
		/// <summary>
		/// Calls the Java onError with info, looking up and caching its method ID on the first
		/// call.
		/// </summary>
		public unsafe void OnError (global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo? info)
		{
			if (id_onError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ == IntPtr.Zero)
				id_onError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/cyrodor/swdk/desfire/models/TransactionInfo;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (info);
			JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_, __args);
		}

		/// <summary>
		/// Caches the delegate for Java-to-managed onSelectService calls.
		/// </summary>
		static Delegate cb_onSelectService;
		static Delegate GetOnSelectServiceHandler ()
		{
			if (cb_onSelectService == null)
				cb_onSelectService = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSelectService);
			return cb_onSelectService;
		}

		/// <summary>
		/// Forwards a Java onSelectService call to the managed peer. Unlike
		/// DesfireDelegateDefaultImpls.OnSelectService, this path calls the instance method with no
		/// arguments.
		/// </summary>
		static void n_OnSelectService (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnSelectService ();
		}

		IntPtr id_onSelectService;
		/// <summary>
		/// Instance call through the cached method ID; the static variant on
		/// DesfireDelegateDefaultImpls takes the delegate as a parameter instead.
		/// </summary>
		public void OnSelectService ()
		{
			if (id_onSelectService == IntPtr.Zero)
				id_onSelectService = JNIEnv.GetMethodID (class_ref, "onSelectService", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onSelectService);
		}

		/// <summary>
		/// Caches the delegate for Java-to-managed onSuccess calls.
		/// </summary>
		static Delegate cb_onSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_;
		static Delegate GetOnSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_Handler ()
		{
			if (cb_onSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ == null)
				cb_onSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_);
			return cb_onSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_;
		}

		/// <summary>
		/// Forwards a Java onSuccess call to the managed OnSuccess with the wrapped
		/// TransactionInfo.
		/// </summary>
		static void n_OnSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_info)
		{
			global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo? info = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo> (native_info, JniHandleOwnership.DoNotTransfer)!;
			__this.OnSuccess (info);
		}

		IntPtr id_onSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_;
		/// <summary>
		/// Calls the Java onSuccess with info through a lazily cached method ID.
		/// </summary>
		public unsafe void OnSuccess (global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo? info)
		{
			if (id_onSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ == IntPtr.Zero)
				id_onSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Lcom/cyrodor/swdk/desfire/models/TransactionInfo;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (info);
			JNIEnv.CallVoidMethod (Handle, id_onSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_, __args);
		}

	}

}

namespace Com.Cyrodor.Swdk.Desfire.Contracts {
	/// <summary>
	/// Wraps the Kotlin companion object of IDesfireReducer, reached through
	/// DesfireReducer.Companion; its create method builds reducer instances.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/contracts/IDesfireReducer$Companion", DoNotGenerateAcw=true)]
	public sealed class DesfireReducerCompanion : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/contracts/IDesfireReducer$Companion", typeof (DesfireReducerCompanion));

		internal static IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Called when a Java companion reference is wrapped, for example by the Companion getter.
		/// </summary>
		internal DesfireReducerCompanion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.contracts']/interface[@name='IDesfireReducer.Companion']/method[@name='create' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='kotlin.jvm.functions.Function1'] and parameter[3][@type='com.cyrodor.swdk.desfire.contracts.IDesfireDelegate']]"
		[Register ("create", "([BLkotlin/jvm/functions/Function1;Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer Create (byte[] uid, global::Kotlin.Jvm.Functions.IFunction1 desfireDataGetter, global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate @delegate)
		{
			// Copies uid into a new Java byte array before the call; the finally block copies it
			// back and frees the local reference.
			IntPtr native_uid = JNIEnv.NewArray (uid);
			try {
				// Three JNI arguments in declared order: the byte array, the Function1 handle and
				// the delegate handle, with null objects passed as Java null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_uid);
				__args [1] = new JniArgumentValue ((desfireDataGetter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) desfireDataGetter).Handle);
				__args [2] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				// Nonvirtual instance call on this companion object, so the create method of
				// IDesfireReducer$Companion itself runs.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("create.([BLkotlin/jvm/functions/Function1;Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer;", this, __args);
				// TransferLocalRef hands the returned local reference over to the managed wrapper,
				// which is exposed as IDesfireReducer.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Runs only for a non-null uid. Copying back makes any change Java made to its
				// array visible in the caller's uid; for example, a 7-byte uid altered in place on
				// the Java side reads back altered.
				if (uid != null) {
					JNIEnv.CopyArray (native_uid, uid);
					JNIEnv.DeleteLocalRef (native_uid);
				}

				// Keeps all three managed arguments reachable until Java has returned, since only
				// their raw handles were passed.
				GC.KeepAlive (uid);
				GC.KeepAlive (desfireDataGetter);
				GC.KeepAlive (@delegate);
			}
		}

	}
}

namespace Com.Cyrodor.Swdk.Desfire.Contracts {
	/// <summary>
	/// Managed home for the interface's static Companion field; the internal constructor keeps code
	/// outside this assembly from subclassing it.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/contracts/IDesfireReducer", DoNotGenerateAcw=true)]
	public abstract class DesfireReducer : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/contracts/IDesfireReducer", typeof (DesfireReducer));

		internal DesfireReducer ()
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.desfire.contracts']/interface[@name='IDesfireReducer']/field[@name='Companion']"
		[Register ("Companion")]
		public static global::Com.Cyrodor.Swdk.Desfire.Contracts.DesfireReducerCompanion Companion {
			get {
				// Reads the static Companion field on every access and wraps the returned local
				// reference, which the wrapper takes over.
				global::Java.Interop.JniObjectReference __rm = _members.StaticFields.GetObjectValue ("Companion.Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer$Companion;");
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.DesfireReducerCompanion> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}
}

namespace Com.Cyrodor.Swdk.Desfire.Contracts {
	/// <summary>
	/// The Obsolete attribute with true turns any use of this type into a compile error that points
	/// to DesfireReducer; the private constructor rules out subclasses.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/contracts/IDesfireReducer", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'DesfireReducer' type. This type will be removed in a future release.", true)]
	public abstract class DesfireReducerConsts : global::Com.Cyrodor.Swdk.Desfire.Contracts.DesfireReducer {
		private DesfireReducerConsts () : base ()
		{
		}

	}
	/// <summary>
	/// Implements IDesfireReducer over a Java object, forwarding close and processCommand, and
	/// builds the delegates used when Java calls these methods on a managed implementation.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/contracts/IDesfireReducer", DoNotGenerateAcw=true)]
	internal class IDesfireReducerInvoker : global::Java.Lang.Object, IDesfireReducer {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/contracts/IDesfireReducer", typeof (IDesfireReducerInvoker));

		static IntPtr java_class_ref {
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
			// Per-instance runtime class, as in IDesfireDelegateInvoker.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class; this invoker owns it and deletes
		/// it in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static new IDesfireReducer GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDesfireReducer> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles whose Java object does not implement IDesfireReducer before the base
		/// constructor stores the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.desfire.contracts.IDesfireReducer"));
			return handle;
		}

		/// <summary>
		/// Clears class_ref after deleting it, so repeated disposal never deletes the same global
		/// reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Turns the local class reference into a global one, so method lookups stay valid after
		/// the constructor's JNI frame ends.
		/// </summary>
		public IDesfireReducerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_close;
		/// <summary>
		/// Builds the close marshalling delegate once and returns the cached instance afterwards.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Forwards a Java close call to the managed Close of the resolved peer.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}

		IntPtr id_close;
		public void Close ()
		{
			// Looks up close()V once per invoker, then invokes it on the wrapped object.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			JNIEnv.CallVoidMethod (Handle, id_close);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed processCommand calls, using the signature with one
		/// object argument and an object result.
		/// </summary>
		static Delegate cb_processCommand_arrayB;
		static Delegate GetProcessCommand_arrayBHandler ()
		{
			if (cb_processCommand_arrayB == null)
				cb_processCommand_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ProcessCommand_arrayB);
			return cb_processCommand_arrayB;
		}

		/// <summary>
		/// Converts the Java byte array apdu into a managed copy, calls ProcessCommand on the peer,
		/// and turns the managed result into a new Java array for the caller.
		/// </summary>
		static IntPtr n_ProcessCommand_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_apdu)
		{
			global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] apdu = (byte[]) JNIEnv.GetArray (native_apdu, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The result array is created first. Then any changes ProcessCommand made to the
			// managed apdu copy are written back into the Java array the caller passed.
			IntPtr __ret = JNIEnv.NewArray (__this.ProcessCommand (apdu));
			if (apdu != null)
				JNIEnv.CopyArray (apdu, native_apdu);
			return __ret;
		}

		/// <summary>
		/// Method ID for processCommand, looked up against class_ref on first use.
		/// </summary>
		IntPtr id_processCommand_arrayB;
		public unsafe byte[] ProcessCommand (byte[] apdu)
		{
			if (id_processCommand_arrayB == IntPtr.Zero)
				id_processCommand_arrayB = JNIEnv.GetMethodID (class_ref, "processCommand", "([B)[B");
			// Copies apdu into a fresh Java array; the Java method receives that copy, not the
			// managed array.
			IntPtr native_apdu = JNIEnv.NewArray (apdu);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_apdu);
			var __rm = JNIEnv.CallObjectMethod  (Handle, id_processCommand_arrayB, __args);
			// Converts the returned Java byte array to a managed byte[] and releases the local
			// reference via TransferLocalRef; for example, a 2-byte Java result arrives as a
			// 2-element byte[].
			byte[] __retval = (byte[]) JNIEnv.GetArray (__rm, JniHandleOwnership.TransferLocalRef, typeof (byte));
			// Writes the Java copy back into apdu, so in-place changes made by processCommand are
			// seen by the caller, then frees the local array reference.
			if (apdu != null) {
				JNIEnv.CopyArray (native_apdu, apdu);
				JNIEnv.DeleteLocalRef (native_apdu);
			}
			return __retval;
		}

	}

}

namespace Com.Cyrodor.Swdk.Desfire.Contracts {
	/// <summary>
	/// Wraps the Kotlin companion object of IServerDesfireReducer, reached through
	/// ServerDesfireReducer.Companion.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/contracts/IServerDesfireReducer$Companion", DoNotGenerateAcw=true)]
	public sealed class ServerDesfireReducerCompanion : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/contracts/IServerDesfireReducer$Companion", typeof (ServerDesfireReducerCompanion));

		internal static IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ServerDesfireReducerCompanion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.contracts']/interface[@name='IServerDesfireReducer.Companion']/method[@name='create' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.desfire.internal.model.server.ServerDesfireData']]"
		[Register ("create", "(Lcom/cyrodor/swdk/desfire/internal/model/server/ServerDesfireData;)Lcom/cyrodor/swdk/desfire/contracts/IServerDesfireReducer;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Desfire.Contracts.IServerDesfireReducer Create (global::Com.Cyrodor.Swdk.Desfire.Internal.Model.Server.ServerDesfireData data)
		{
			// Passes one argument, the Java object wrapped by data, and makes a nonvirtual call to
			// this companion's create; the returned local reference is taken over by the
			// IServerDesfireReducer wrapper.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (data);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("create.(Lcom/cyrodor/swdk/desfire/internal/model/server/ServerDesfireData;)Lcom/cyrodor/swdk/desfire/contracts/IServerDesfireReducer;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.IServerDesfireReducer> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps data reachable until the Java call returns, since only its handle was
				// passed.
				GC.KeepAlive (data);
			}
		}

	}
}

namespace Com.Cyrodor.Swdk.Desfire.Contracts {
	/// <summary>
	/// Holds the static Companion field of IServerDesfireReducer; the internal constructor prevents
	/// subclassing from other assemblies.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/contracts/IServerDesfireReducer", DoNotGenerateAcw=true)]
	public abstract class ServerDesfireReducer : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/contracts/IServerDesfireReducer", typeof (ServerDesfireReducer));

		internal ServerDesfireReducer ()
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.desfire.contracts']/interface[@name='IServerDesfireReducer']/field[@name='Companion']"
		[Register ("Companion")]
		public static global::Com.Cyrodor.Swdk.Desfire.Contracts.ServerDesfireReducerCompanion Companion {
			get {
				// Reads the static field on every access and wraps the local reference it returns.
				global::Java.Interop.JniObjectReference __rm = _members.StaticFields.GetObjectValue ("Companion.Lcom/cyrodor/swdk/desfire/contracts/IServerDesfireReducer$Companion;");
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Contracts.ServerDesfireReducerCompanion> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}
}

namespace Com.Cyrodor.Swdk.Desfire.Contracts {
	/// <summary>
	/// Marked obsolete with error set to true, so any use fails to compile and points to
	/// ServerDesfireReducer.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/contracts/IServerDesfireReducer", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'ServerDesfireReducer' type. This type will be removed in a future release.", true)]
	public abstract class ServerDesfireReducerConsts : global::Com.Cyrodor.Swdk.Desfire.Contracts.ServerDesfireReducer {
		private ServerDesfireReducerConsts () : base ()
		{
		}

	}
}
