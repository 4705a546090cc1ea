/*
 * Wraps a Java object so managed code can construct it from an Android Application and call its
 * getInstance method through JNI. The static _members table is keyed by the Java class name, and
 * every member resolves the class, constructor and method through it. The constructor creates the
 * Java peer and attaches its handle to this wrapper before the Java constructor runs. GetInstance
 * then calls into that peer and wraps the KVault reference that Java returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Utils.Store {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.store']/class[@name='Store']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/utils/store/Store", DoNotGenerateAcw=true)]
	public sealed class Store : global::Java.Lang.Object {

		/// <summary>
		/// JNI class handle resolved from _members; the same value serves every instance.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// These three overrides tell the Java.Lang.Object base which peer table, Java class and
		/// managed type this wrapper stands for.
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
		/// Lets the runtime wrap an existing Java reference instead of creating a new object;
		/// transfer says whether this wrapper takes ownership of that reference.
		/// </summary>
		internal Store (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Declared after the properties that read it, but as a static initializer it is set before
		/// any of them can run.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/cyrodor/swdk/utils/store/Store", typeof (Store));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.utils.store']/class[@name='Store']/constructor[@name='Store' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/app/Application;)V", "")]
		public unsafe Store (global::Android.App.Application context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime attached a Java peer before this body ran,
			// so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context crosses as a zero handle, that is, a Java null.
				__args [0] = new JniArgumentValue (context is null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// StartCreateInstance allocates the Java object and SetHandle binds it to this
				// wrapper. Only then does FinishCreateInstance run the Java constructor with this,
				// which needs the handle in place.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;)V", this, __args);
			} finally {
				// Keeps the context wrapper reachable until the JNI calls have returned, so its
				// Java reference stays valid throughout.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.store']/class[@name='Store']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("getInstance", "(Z)Lcom/liftric/kvault/KVault;", "")]
		public unsafe global::Com.Liftric.Kvault.KVault? GetInstance (bool isRetry)
		{
			// The JNI signature takes one boolean, isRetry, and returns a KVault reference. The
			// call is nonvirtual, bound to this class's own method, and the returned local
			// reference is handed to GetObject to own.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isRetry);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getInstance.(Z)Lcom/liftric/kvault/KVault;", this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Liftric.Kvault.KVault> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
