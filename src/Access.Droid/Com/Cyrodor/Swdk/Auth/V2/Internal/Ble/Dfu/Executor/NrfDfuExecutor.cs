/*
 * Lets C# code and the Java DFU executor class call into each other for firmware uploads. Abort
 * and Start are abstract and take a Kotlin Continuation, so they return either a result or a
 * suspension marker. When Java calls them on a C# subclass, the runtime asks for the named
 * Get…Handler, which builds and caches a delegate. That delegate points at an n_… method, which
 * finds the managed peers and calls the C# override. When a plain Java instance reaches C#,
 * NrfDfuExecutorInvoker wraps it and forwards both calls back to Java. The protected OnUpload…
 * methods and the Delegates property always call the Java code directly and never dispatch to an
 * override.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Dfu.Executor {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.dfu.executor']/class[@name='NrfDfuExecutor']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/dfu/executor/NrfDfuExecutor", DoNotGenerateAcw=true)]
	public abstract class NrfDfuExecutor : global::Java.Lang.Object {
		/// <summary>
		/// Holds the abort callback delegate. It stays null until
		/// GetAbort_Lkotlin_coroutines_Continuation_Handler first runs, and is then reused for
		/// every later registration.
		/// </summary>
		static Delegate cb_abort_Lkotlin_coroutines_Continuation_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.dfu.executor']/class[@name='NrfDfuExecutor']/method[@name='abort' and count(parameter)=1 and parameter[1][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("abort", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetAbort_Lkotlin_coroutines_Continuation_Handler")]
		public abstract Java.Lang.Object Abort (global::Kotlin.Coroutines.IContinuation p0);
		/// <summary>
		/// Holds the start callback delegate, created lazily the same way as the abort one.
		/// </summary>
		static Delegate cb_start_ILkotlin_coroutines_Continuation_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.dfu.executor']/class[@name='NrfDfuExecutor']/method[@name='start' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("start", "(ILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetStart_ILkotlin_coroutines_Continuation_Handler")]
		public abstract Java.Lang.Object Start (int timeoutSeconds, global::Kotlin.Coroutines.IContinuation p1);

		/// <summary>
		/// Looks up Java methods on the NrfDfuExecutor class. It is used by the constructor, the
		/// Delegates property, the OnUpload… calls and class_ref.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/dfu/executor/NrfDfuExecutor", typeof (NrfDfuExecutor));

		internal static IntPtr class_ref {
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

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this peer takes ownership
		/// of the reference.
		/// </summary>
		protected NrfDfuExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.dfu.executor']/class[@name='NrfDfuExecutor']/constructor[@name='NrfDfuExecutor' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe NrfDfuExecutor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the base constructor already bound a Java object, no second Java instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() makes the Java object match the runtime C# type, so a C# subclass
			// gets its own Java counterpart. The handle is set before FinishCreateInstance runs
			// the Java constructor, so callbacks made during construction can find this peer.
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Every read calls getDelegates again and wraps the set Java returns, so nothing is cached
		/// on the C# side.
		/// </summary>
		public unsafe global::System.Collections.Generic.ICollection<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegate> Delegates {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.dfu.executor']/class[@name='NrfDfuExecutor']/method[@name='getDelegates' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDelegates", "()Ljava/util/Set;", "")]
			get {
				return global::Android.Runtime.JavaSet<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegate>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDelegates.()Ljava/util/Set;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.dfu.executor']/class[@name='NrfDfuExecutor']/method[@name='setDelegates' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;com.cyrodor.swdk.auth.v2.entities.adapter.IUpdateFirmwareDelegate&gt;']]"
			[global::Android.Runtime.Register ("setDelegates", "(Ljava/util/Set;)V", "")]
			set {
				// The local reference is deleted in finally, so it does not leak when setDelegates
				// throws. KeepAlive stops the collector from reclaiming value while Java is still
				// using it.
				IntPtr native_value = global::Android.Runtime.JavaSet<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegate>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDelegates.(Ljava/util/Set;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Its name matches the third argument of Abort's Register attribute. The runtime calls it
		/// by that name when it registers native methods for a C# subclass.
		/// </summary>
		static Delegate GetAbort_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_abort_Lkotlin_coroutines_Continuation_ == null)
				cb_abort_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Abort_Lkotlin_coroutines_Continuation_);
			return cb_abort_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Java calls this when a C# subclass is executing abort. DoNotTransfer leaves ownership of
		/// both incoming references with Java. The returned object goes back to Java as a new local
		/// reference.
		/// </summary>
		static IntPtr n_Abort_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Dfu.Executor.NrfDfuExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Dfu.Executor.NrfDfuExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation p0 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Abort (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.dfu.executor']/class[@name='NrfDfuExecutor']/method[@name='onUploadProcessEvent' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("onUploadProcessEvent", "(I)V", "")]
		protected unsafe void OnUploadProcessEvent (int percent)
		{
			// This reaches Java's onUploadProcessEvent through a nonvirtual call, so a Java
			// override in a subclass is skipped. percent is passed as given, with no range check.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (percent);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onUploadProcessEvent.(I)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.dfu.executor']/class[@name='NrfDfuExecutor']/method[@name='onUploadStateEvent' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.adapter.enums.DfuState']]"
		[global::Android.Runtime.Register ("onUploadStateEvent", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;)V", "")]
		protected unsafe void OnUploadStateEvent (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState state)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null state is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onUploadStateEvent.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;)V", this, __args);
			} finally {
				GC.KeepAlive (state);
			}
		}

		/// <summary>
		/// Works like the abort handler, but for the start signature, which takes an extra int
		/// argument.
		/// </summary>
		static Delegate GetStart_ILkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_start_ILkotlin_coroutines_Continuation_ == null)
				cb_start_ILkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_Start_ILkotlin_coroutines_Continuation_);
			return cb_start_ILkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// timeoutSeconds arrives as a plain int and needs no conversion before it is passed to the
		/// C# override.
		/// </summary>
		static IntPtr n_Start_ILkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, int timeoutSeconds, IntPtr native_p1)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Dfu.Executor.NrfDfuExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Dfu.Executor.NrfDfuExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation p1 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Start (timeoutSeconds, p1));
		}
	}

	/// <summary>
	/// Used when a Java executor with no C# subclass reaches C#. It supplies working Abort and
	/// Start methods that run the Java implementation.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/dfu/executor/NrfDfuExecutor", DoNotGenerateAcw=true)]
	internal class NrfDfuExecutorInvoker : NrfDfuExecutor {
		public NrfDfuExecutorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{}

		/// <summary>
		/// This lookup is keyed to the invoker type, so the invoker has its own member cache,
		/// separate from the base class's _members.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/dfu/executor/NrfDfuExecutor", typeof (NrfDfuExecutorInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.dfu.executor']/class[@name='NrfDfuExecutor']/method[@name='abort' and count(parameter)=1 and parameter[1][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("abort", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetAbort_Lkotlin_coroutines_Continuation_Handler")]
		public override unsafe Java.Lang.Object Abort (global::Kotlin.Coroutines.IContinuation p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The abstract call dispatches virtually, so the Java object's own abort
				// implementation runs. A null p0 is sent as a null reference.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("abort.(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				// The wrapper takes over the returned local reference. The result may be the
				// suspension marker rather than a finished value.
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.dfu.executor']/class[@name='NrfDfuExecutor']/method[@name='start' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("start", "(ILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetStart_ILkotlin_coroutines_Continuation_Handler")]
		public override unsafe Java.Lang.Object Start (int timeoutSeconds, global::Kotlin.Coroutines.IContinuation p1)
		{
			try {
				// The two argument slots must follow the JNI signature's order: the int first,
				// then the continuation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (timeoutSeconds);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("start.(ILkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p1's Java object reachable until the call has returned.
				GC.KeepAlive (p1);
			}
		}

	}
}
