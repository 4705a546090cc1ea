/*
 * Wraps the Java class org.altbeacon.beacon.BeaconManager so managed code can call it through JNI,
 * and so Java can call back into managed overrides. Each instance or static member builds a lookup
 * key from the Java name and its JNI signature, packs arguments into a stack-allocated
 * JniArgumentValue array, and dispatches through the shared static _members table. Object results
 * arrive as local references, and the returned wrapper takes them over. For every overridable Java
 * method there is a cached static delegate, a handler that creates it on first request, and an n_
 * entry point that finds the managed peer and forwards to the virtual C# member, so a managed
 * subclass override runs when Java calls the method. Reference arguments are held alive with
 * GC.KeepAlive until the Java call returns, and temporary local references made here are deleted
 * in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/BeaconManager", DoNotGenerateAcw=true)]
	public class BeaconManager : global::Java.Lang.Object {


		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='monitorNotifiers']"
		[Register ("monitorNotifiers")]
		protected System.Collections.ICollection MonitorNotifiers {
			// Each read goes to the Java object: the protected Java field monitorNotifiers is
			// fetched by name and wrapped, so a subclass sees the field's current object rather
			// than a value cached on the managed side.
			get {
				// Field keys join the Java field name and its JNI type descriptor with a dot;
				// Ljava/util/Set; declares the field as java.util.Set, and a mismatch with the
				// Java class shows up only when the field lookup fails at run time.
				const string __id = "monitorNotifiers.Ljava/util/Set;";
			
				// GetObjectValue yields a local reference that this getter now owns; it is passed
				// on below rather than deleted here.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// TransferLocalRef hands that local reference to the JavaSet wrapper, which
				// becomes responsible for releasing it, so it is freed exactly once. The result is
				// an untyped ICollection because a JNI descriptor carries no element type.
				return global::Android.Runtime.JavaSet.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Overwrites the Java field monitorNotifiers with a Java set made from the assigned
			// collection.
			set {
				const string __id = "monitorNotifiers.Ljava/util/Set;";
			
				// Converts the managed collection into a Java set and yields a local reference
				// that this setter owns until the finally block.
				IntPtr native_value = global::Android.Runtime.JavaSet.ToLocalJniHandle (value);
				try {
					// JniObjectReference only wraps native_value without taking ownership; once
					// SetValue returns, the Java field holds the object on its own.
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Runs even if SetValue throws, so each assignment releases its one local
					// reference; skipping it would leak one local reference per assignment.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='rangeNotifiers']"
		[Register ("rangeNotifiers")]
		protected System.Collections.ICollection RangeNotifiers {
			// Same read path as MonitorNotifiers, aimed at the Java field rangeNotifiers; each
			// access costs a field lookup and a new wrapper.
			get {
				// Name and descriptor must both match the Java declaration of rangeNotifiers, or
				// the lookup fails when the property is first used.
				const string __id = "rangeNotifiers.Ljava/util/Set;";
			
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// The JavaSet takes over the local reference returned by GetObjectValue, so
				// nothing here deletes it.
				return global::Android.Runtime.JavaSet.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Replaces rangeNotifiers with a Java set made from the assigned collection.
			set {
				const string __id = "rangeNotifiers.Ljava/util/Set;";
			
				// The local reference produced here belongs to this setter until the finally block
				// deletes it.
				IntPtr native_value = global::Android.Runtime.JavaSet.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Freed whether or not SetValue succeeded, keeping the local reference count
					// flat across repeated assignments.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='sInstance']"
		[Register ("sInstance")]
		protected static unsafe BeaconManager SInstance {
			// Reads the static Java field sInstance through StaticFields, which takes no receiver;
			// its descriptor names the BeaconManager class itself.
			get {
				const string __id = "sInstance.Lorg/altbeacon/beacon/BeaconManager;";
				// Returns a local reference owned by this getter until it is handed to GetObject
				// on the next line.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// GetObject returns the managed peer already registered for that Java object when
				// there is one, otherwise it wraps it through the protected (IntPtr,
				// JniHandleOwnership) constructor; a Java null comes back as null.
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "sInstance.Lorg/altbeacon/beacon/BeaconManager;";
				// The cast to IJavaObject exposes the Java handle of the assigned peer;
				// ToLocalJniHandle then produces a local reference owned by this setter.
				IntPtr native_value = JNIEnv.ToLocalJniHandle ((global::Android.Runtime.IJavaObject) value);
				try {
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					// The static field keeps its own reference to the object, so the local one is
					// deleted here even if SetValue failed.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The new modifier hides Java.Lang.Object's class_ref, so code typed as BeaconManager gets
		/// the handle of the org/altbeacon/beacon/BeaconManager class held by _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the Java.Lang.Object base this type's member table, which it uses for field
			// access, method lookup and instance creation; the attributes keep the member out of
			// debugger and editor listings.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, marks the Java class and managed type this wrapper was
			// bound against; the runtime compares an instance's real type with them to tell a
			// managed subclass from this class when dispatching calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// ManagedPeerType is the typeof(BeaconManager) given to _members where that table is
			// created.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Activation constructor: the runtime uses it to wrap a Java BeaconManager that already
		/// exists, for example one returned from getInstanceForApplication; transfer says whether
		/// the new wrapper takes over the incoming reference or only borrows it.
		/// </summary>
		protected BeaconManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/constructor[@name='BeaconManager' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		protected unsafe BeaconManager (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle empty, so a non-zero handle means a Java object is
			// already attached, as when Java constructed it and activated this managed peer;
			// returning here avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A one-slot argument buffer on the stack for the single Context parameter; it
				// lives only for this constructor call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as Java null; otherwise the Context wrapper's existing
				// handle is borrowed, not duplicated.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// StartCreateInstance allocates the Java object for the runtime type, so a managed
				// subclass is backed by its own Java class instead of plain BeaconManager, and it
				// returns a local reference before any Java constructor has run.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((object) this).GetType (), __args);
				// SetHandle comes before FinishCreateInstance so the peer is already registered if
				// the Java constructor calls back into overridden members; TransferLocalRef lets
				// the wrapper swap the local reference for a lasting one.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with signature (Landroid/content/Context;)V on the
				// allocated object, using the same argument buffer.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the Context wrapper reachable until both JNI calls finish, so finalization
				// cannot release the handle that __args still points at.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getBackgroundBetweenScanPeriod; it stays
		/// null until the runtime first asks for the handler.
		/// </summary>
		static Delegate cb_getBackgroundBetweenScanPeriod;
		#pragma warning disable 0169
		/// <summary>
		/// Looked up by the name given as the third argument of the getter's Register attribute
		/// when the runtime registers native methods for a managed subclass; no C# code in this
		/// class calls it directly.
		/// </summary>
		static Delegate GetGetBackgroundBetweenScanPeriodHandler ()
		{
			// Built once and then reused; JNINativeWrapper.CreateDelegate wraps
			// n_GetBackgroundBetweenScanPeriod so a managed exception is handed back to Java
			// instead of unwinding through native frames.
			if (cb_getBackgroundBetweenScanPeriod == null)
				cb_getBackgroundBetweenScanPeriod = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetBackgroundBetweenScanPeriod);
			return cb_getBackgroundBetweenScanPeriod;
		}

		/// <summary>
		/// Native entry that Java reaches on a managed subclass: jnienv and native__this arrive as
		/// raw pointers and the long result goes back as a Java long.
		/// </summary>
		static long n_GetBackgroundBetweenScanPeriod (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the JNI caller; GetObject maps it to
			// the managed peer of that Java object.
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads through the virtual property, so a subclass override decides the value Java
			// receives.
			return __this.BackgroundBetweenScanPeriod;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cache for the delegate behind Java calls of setBackgroundBetweenScanPeriod(long); null
		/// until first requested.
		/// </summary>
		static Delegate cb_setBackgroundBetweenScanPeriod_J;
		#pragma warning disable 0169
		/// <summary>
		/// Named in the setter's Register attribute; like the getter handler it creates the
		/// delegate only once.
		/// </summary>
		static Delegate GetSetBackgroundBetweenScanPeriod_JHandler ()
		{
			if (cb_setBackgroundBetweenScanPeriod_J == null)
				cb_setBackgroundBetweenScanPeriod_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetBackgroundBetweenScanPeriod_J);
			return cb_setBackgroundBetweenScanPeriod_J;
		}

		/// <summary>
		/// Java's setBackgroundBetweenScanPeriod lands here with the long already unpacked into p.
		/// </summary>
		static void n_SetBackgroundBetweenScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The assignment goes through the virtual setter, so an override receives exactly the
			// value Java passed.
			__this.BackgroundBetweenScanPeriod = p;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='DEFAULT_BACKGROUND_BETWEEN_SCAN_PERIOD']"
		[Register ("DEFAULT_BACKGROUND_BETWEEN_SCAN_PERIOD")]
		public const long DefaultBackgroundBetweenScanPeriod = (long) 300000;

		/// <summary>
		/// Pairs Java's getBackgroundBetweenScanPeriod and setBackgroundBetweenScanPeriod; each
		/// access is one JNI call and nothing is cached on the managed side. The const
		/// DefaultBackgroundBetweenScanPeriod (300000) mirrors a Java field but, as a C# const, is
		/// compiled into callers and does not follow later changes of the Java value.
		/// </summary>
		public virtual unsafe long BackgroundBetweenScanPeriod {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBackgroundBetweenScanPeriod' and count(parameter)=0]"
			[Register ("getBackgroundBetweenScanPeriod", "()J", "GetGetBackgroundBetweenScanPeriodHandler")]
			get {
				// Method keys join the Java name and the JNI signature with a dot; ()J means no
				// parameters and a long result, which is why InvokeVirtualInt64Method is used.
				const string __id = "getBackgroundBetweenScanPeriod.()J";
			
			try {
				// The argument pointer is null because the signature has no parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBackgroundBetweenScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setBackgroundBetweenScanPeriod", "(J)V", "GetSetBackgroundBetweenScanPeriod_JHandler")]
			set {
				// (J)V: one long parameter and no result, so InvokeVirtualVoidMethod is the
				// matching call.
				const string __id = "setBackgroundBetweenScanPeriod.(J)V";
			
			try {
				// A single argument slot on the stack, valid only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The long is stored by value in the slot, so no managed object needs keeping
				// alive and the finally block has nothing to release.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getBackgroundMode; null until first
		/// requested.
		/// </summary>
		static Delegate cb_getBackgroundMode;
		#pragma warning disable 0169
		/// <summary>
		/// Handler named in the getter's Register attribute; it builds the delegate on the first
		/// request and returns the cached one afterwards.
		/// </summary>
		static Delegate GetGetBackgroundModeHandler ()
		{
			if (cb_getBackgroundMode == null)
				cb_getBackgroundMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetBackgroundMode);
			return cb_getBackgroundMode;
		}

		/// <summary>
		/// Returns the managed property's bool to Java, where the marshalling delegate turns it
		/// into a Java boolean.
		/// </summary>
		static bool n_GetBackgroundMode (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BackgroundMode;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only here: no set accessor is bound, and the bound member taking a backgroundMode
		/// flag is SetBackgroundModeInternal further down.
		/// </summary>
		public virtual unsafe bool BackgroundMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBackgroundMode' and count(parameter)=0]"
			[Register ("getBackgroundMode", "()Z", "GetGetBackgroundModeHandler")]
			get {
				// ()Z: no parameters and a boolean result, hence InvokeVirtualBooleanMethod.
				const string __id = "getBackgroundMode.()Z";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getBackgroundScanPeriod.
		/// </summary>
		static Delegate cb_getBackgroundScanPeriod;
		#pragma warning disable 0169
		static Delegate GetGetBackgroundScanPeriodHandler ()
		{
			if (cb_getBackgroundScanPeriod == null)
				cb_getBackgroundScanPeriod = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetBackgroundScanPeriod);
			return cb_getBackgroundScanPeriod;
		}

		/// <summary>
		/// Hands the value of the possibly overridden getter back to Java as a long.
		/// </summary>
		static long n_GetBackgroundScanPeriod (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BackgroundScanPeriod;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cache for the delegate behind Java calls of setBackgroundScanPeriod(long).
		/// </summary>
		static Delegate cb_setBackgroundScanPeriod_J;
		#pragma warning disable 0169
		static Delegate GetSetBackgroundScanPeriod_JHandler ()
		{
			if (cb_setBackgroundScanPeriod_J == null)
				cb_setBackgroundScanPeriod_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetBackgroundScanPeriod_J);
			return cb_setBackgroundScanPeriod_J;
		}

		/// <summary>
		/// The unpacked long p is forwarded to the virtual setter, so overrides see Java's writes.
		/// </summary>
		static void n_SetBackgroundScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BackgroundScanPeriod = p;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='DEFAULT_BACKGROUND_SCAN_PERIOD']"
		[Register ("DEFAULT_BACKGROUND_SCAN_PERIOD")]
		public const long DefaultBackgroundScanPeriod = (long) 10000;

		/// <summary>
		/// Long get/set pair with the same marshalling as BackgroundBetweenScanPeriod; the mirrored
		/// const DefaultBackgroundScanPeriod is 10000, against 300000 for the between-scan default.
		/// </summary>
		public virtual unsafe long BackgroundScanPeriod {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBackgroundScanPeriod' and count(parameter)=0]"
			[Register ("getBackgroundScanPeriod", "()J", "GetGetBackgroundScanPeriodHandler")]
			get {
				// ()J again: no arguments and a long result.
				const string __id = "getBackgroundScanPeriod.()J";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBackgroundScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setBackgroundScanPeriod", "(J)V", "GetSetBackgroundScanPeriod_JHandler")]
			set {
				// (J)V: the new value travels as the single long argument.
				const string __id = "setBackgroundScanPeriod.(J)V";
			
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getBeaconParsers.
		/// </summary>
		static Delegate cb_getBeaconParsers;
		#pragma warning disable 0169
		static Delegate GetGetBeaconParsersHandler ()
		{
			if (cb_getBeaconParsers == null)
				cb_getBeaconParsers = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBeaconParsers);
			return cb_getBeaconParsers;
		}

		/// <summary>
		/// Converts the managed list into a Java list with
		/// JavaList&lt;BeaconParser&gt;.ToLocalJniHandle; that local reference becomes the JNI
		/// return value, so ownership passes to Java.
		/// </summary>
		static IntPtr n_GetBeaconParsers (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.BeaconParser>.ToLocalJniHandle (__this.BeaconParsers);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only property; each read calls getBeaconParsers and wraps the returned
		/// java.util.List in a JavaList&lt;BeaconParser&gt;.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.BeaconParser> BeaconParsers {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBeaconParsers' and count(parameter)=0]"
			[Register ("getBeaconParsers", "()Ljava/util/List;", "GetGetBeaconParsersHandler")]
			get {
				// ()Ljava/util/List;: the Java signature carries no element type, so BeaconParser
				// is assumed only on the managed side.
				const string __id = "getBeaconParsers.()Ljava/util/List;";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef gives the returned local reference to the JavaList wrapper,
				// which releases it later.
				return global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.BeaconParser>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Static property, so there is no delegate cache or n_ entry: static Java methods are not
		/// overridden, and both Register attributes leave the handler name empty.
		/// </summary>
		public static unsafe global::AltBeaconOrg.BoundBeacon.Simulator.IBeaconSimulator BeaconSimulator {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBeaconSimulator' and count(parameter)=0]"
			[Register ("getBeaconSimulator", "()Lorg/altbeacon/beacon/simulator/BeaconSimulator;", "")]
			get {
				// The signature returns org/altbeacon/beacon/simulator/BeaconSimulator, exposed
				// here as IBeaconSimulator.
				const string __id = "getBeaconSimulator.()Lorg/altbeacon/beacon/simulator/BeaconSimulator;";
			
			try {
				// StaticMethods needs no receiver, so only the key and a null argument list are
				// passed.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// A Java null becomes a managed null; otherwise GetObject yields a peer
				// implementing IBeaconSimulator.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Simulator.IBeaconSimulator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBeaconSimulator' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.simulator.BeaconSimulator']]"
			[Register ("setBeaconSimulator", "(Lorg/altbeacon/beacon/simulator/BeaconSimulator;)V", "")]
			set {
				// (Lorg/altbeacon/beacon/simulator/BeaconSimulator;)V: one simulator argument and
				// no result.
				const string __id = "setBeaconSimulator.(Lorg/altbeacon/beacon/simulator/BeaconSimulator;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A non-null value must derive from Java.Lang.Object: the explicit cast throws
				// InvalidCastException for a plain managed class that only implements
				// IBeaconSimulator, before any JNI call is made.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps value, and therefore its handle, alive until the static call has returned.
				GC.KeepAlive (value);
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getDataRequestNotifier.
		/// </summary>
		static Delegate cb_getDataRequestNotifier;
		#pragma warning disable 0169
		static Delegate GetGetDataRequestNotifierHandler ()
		{
			if (cb_getDataRequestNotifier == null)
				cb_getDataRequestNotifier = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDataRequestNotifier);
			return cb_getDataRequestNotifier;
		}

		/// <summary>
		/// JNIEnv.ToLocalJniHandle gives Java a local reference to the notifier the managed getter
		/// returned; as the JNI return value it becomes Java's to manage.
		/// </summary>
		static IntPtr n_GetDataRequestNotifier (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DataRequestNotifier);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cache for the delegate behind Java calls of setDataRequestNotifier(RangeNotifier).
		/// </summary>
		static Delegate cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		#pragma warning disable 0169
		static Delegate GetSetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Both pointers are borrowed; the notifier handle is mapped to its IRangeNotifier peer
		/// before it is stored through the virtual setter.
		/// </summary>
		static void n_SetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_notifier)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.IRangeNotifier notifier = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IRangeNotifier> (native_notifier, JniHandleOwnership.DoNotTransfer);
			__this.DataRequestNotifier = notifier;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Protected, so C# code outside subclasses cannot reach it, yet Java can still call both
		/// accessors on a managed subclass because both Register attributes name handlers.
		/// </summary>
		protected virtual unsafe global::AltBeaconOrg.BoundBeacon.IRangeNotifier DataRequestNotifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getDataRequestNotifier' and count(parameter)=0]"
			[Register ("getDataRequestNotifier", "()Lorg/altbeacon/beacon/RangeNotifier;", "GetGetDataRequestNotifierHandler")]
			get {
				// ()Lorg/altbeacon/beacon/RangeNotifier;: no arguments and a RangeNotifier result.
				const string __id = "getDataRequestNotifier.()Lorg/altbeacon/beacon/RangeNotifier;";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// A null from Java stays null; otherwise the result is wrapped as IRangeNotifier.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IRangeNotifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setDataRequestNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.RangeNotifier']]"
			[Register ("setDataRequestNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V", "GetSetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
			set {
				// One RangeNotifier argument and no result.
				const string __id = "setDataRequestNotifier.(Lorg/altbeacon/beacon/RangeNotifier;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same cast rule as BeaconSimulator: a non-null notifier must derive from
				// Java.Lang.Object or the cast throws before the call.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds value alive across the JNI call so its handle stays valid.
				GC.KeepAlive (value);
			}
			
			}
		}

		/// <summary>
		/// Static string property with no callbacks; the value crosses the boundary as a
		/// java.lang.String.
		/// </summary>
		public static unsafe string DistanceModelUpdateUrl {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getDistanceModelUpdateUrl' and count(parameter)=0]"
			[Register ("getDistanceModelUpdateUrl", "()Ljava/lang/String;", "")]
			get {
				// ()Ljava/lang/String;: no arguments and a Java string result.
				const string __id = "getDistanceModelUpdateUrl.()Ljava/lang/String;";
			
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetString copies the Java characters into a .NET string and, given
				// TransferLocalRef, deletes the local reference afterwards.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setDistanceModelUpdateUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setDistanceModelUpdateUrl", "(Ljava/lang/String;)V", "")]
			set {
				// (Ljava/lang/String;)V: one string argument and no result.
				const string __id = "setDistanceModelUpdateUrl.(Ljava/lang/String;)V";
			
			// NewString creates the Java string before the try block, so the finally only ever
			// deletes a handle that this setter produced.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The slot borrows native_value; the finally block below remains its owner.
				__args [0] = new JniArgumentValue (native_value);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Deletes the temporary Java string once the static call has returned.
				JNIEnv.DeleteLocalRef (native_value);
			}
			
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='DEFAULT_EXIT_PERIOD']"
		[Register ("DEFAULT_EXIT_PERIOD")]
		public const long DefaultExitPeriod = (long) 10000;

		/// <summary>
		/// Cache for the delegate behind Java calls of getForegroundBetweenScanPeriod.
		/// </summary>
		static Delegate cb_getForegroundBetweenScanPeriod;
		#pragma warning disable 0169
		static Delegate GetGetForegroundBetweenScanPeriodHandler ()
		{
			if (cb_getForegroundBetweenScanPeriod == null)
				cb_getForegroundBetweenScanPeriod = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetForegroundBetweenScanPeriod);
			return cb_getForegroundBetweenScanPeriod;
		}

		/// <summary>
		/// Returns the managed getter's long to Java, so an override supplies the value.
		/// </summary>
		static long n_GetForegroundBetweenScanPeriod (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ForegroundBetweenScanPeriod;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cache for the delegate behind Java calls of setForegroundBetweenScanPeriod(long).
		/// </summary>
		static Delegate cb_setForegroundBetweenScanPeriod_J;
		#pragma warning disable 0169
		static Delegate GetSetForegroundBetweenScanPeriod_JHandler ()
		{
			if (cb_setForegroundBetweenScanPeriod_J == null)
				cb_setForegroundBetweenScanPeriod_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetForegroundBetweenScanPeriod_J);
			return cb_setForegroundBetweenScanPeriod_J;
		}

		/// <summary>
		/// Forwards p to the virtual setter unchanged; no range check happens in this layer.
		/// </summary>
		static void n_SetForegroundBetweenScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ForegroundBetweenScanPeriod = p;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='DEFAULT_FOREGROUND_BETWEEN_SCAN_PERIOD']"
		[Register ("DEFAULT_FOREGROUND_BETWEEN_SCAN_PERIOD")]
		public const long DefaultForegroundBetweenScanPeriod = (long) 0;

		/// <summary>
		/// Foreground counterpart of BackgroundBetweenScanPeriod with the same marshalling; its
		/// mirrored const DefaultForegroundBetweenScanPeriod is 0, whereas the background one is
		/// 300000.
		/// </summary>
		public virtual unsafe long ForegroundBetweenScanPeriod {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getForegroundBetweenScanPeriod' and count(parameter)=0]"
			[Register ("getForegroundBetweenScanPeriod", "()J", "GetGetForegroundBetweenScanPeriodHandler")]
			get {
				// ()J: no arguments and a long result.
				const string __id = "getForegroundBetweenScanPeriod.()J";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setForegroundBetweenScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setForegroundBetweenScanPeriod", "(J)V", "GetSetForegroundBetweenScanPeriod_JHandler")]
			set {
				// (J)V: one long argument and no result.
				const string __id = "setForegroundBetweenScanPeriod.(J)V";
			
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getForegroundScanPeriod.
		/// </summary>
		static Delegate cb_getForegroundScanPeriod;
		#pragma warning disable 0169
		static Delegate GetGetForegroundScanPeriodHandler ()
		{
			if (cb_getForegroundScanPeriod == null)
				cb_getForegroundScanPeriod = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetForegroundScanPeriod);
			return cb_getForegroundScanPeriod;
		}

		/// <summary>
		/// Returns the possibly overridden getter's long to Java.
		/// </summary>
		static long n_GetForegroundScanPeriod (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ForegroundScanPeriod;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cache for the delegate behind Java calls of setForegroundScanPeriod(long).
		/// </summary>
		static Delegate cb_setForegroundScanPeriod_J;
		#pragma warning disable 0169
		static Delegate GetSetForegroundScanPeriod_JHandler ()
		{
			if (cb_setForegroundScanPeriod_J == null)
				cb_setForegroundScanPeriod_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetForegroundScanPeriod_J);
			return cb_setForegroundScanPeriod_J;
		}

		/// <summary>
		/// Forwards p to the virtual setter.
		/// </summary>
		static void n_SetForegroundScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ForegroundScanPeriod = p;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='DEFAULT_FOREGROUND_SCAN_PERIOD']"
		[Register ("DEFAULT_FOREGROUND_SCAN_PERIOD")]
		public const long DefaultForegroundScanPeriod = (long) 1100;

		/// <summary>
		/// Long get/set pair; the mirrored const DefaultForegroundScanPeriod is 1100, against 10000
		/// for DefaultBackgroundScanPeriod.
		/// </summary>
		public virtual unsafe long ForegroundScanPeriod {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getForegroundScanPeriod' and count(parameter)=0]"
			[Register ("getForegroundScanPeriod", "()J", "GetGetForegroundScanPeriodHandler")]
			get {
				// ()J: no arguments and a long result.
				const string __id = "getForegroundScanPeriod.()J";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setForegroundScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setForegroundScanPeriod", "(J)V", "GetSetForegroundScanPeriod_JHandler")]
			set {
				// (J)V: the value is passed as the single long argument.
				const string __id = "setForegroundScanPeriod.(J)V";
			
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getForegroundServiceNotification.
		/// </summary>
		static Delegate cb_getForegroundServiceNotification;
		#pragma warning disable 0169
		static Delegate GetGetForegroundServiceNotificationHandler ()
		{
			if (cb_getForegroundServiceNotification == null)
				cb_getForegroundServiceNotification = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetForegroundServiceNotification);
			return cb_getForegroundServiceNotification;
		}

		/// <summary>
		/// Passes the managed getter's Notification to Java as a local reference that the JNI
		/// return hands over.
		/// </summary>
		static IntPtr n_GetForegroundServiceNotification (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ForegroundServiceNotification);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only; the bound member that supplies a Notification, together with an int id, is
		/// EnableForegroundServiceScanning.
		/// </summary>
		public virtual unsafe global::Android.App.Notification ForegroundServiceNotification {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getForegroundServiceNotification' and count(parameter)=0]"
			[Register ("getForegroundServiceNotification", "()Landroid/app/Notification;", "GetGetForegroundServiceNotificationHandler")]
			get {
				// ()Landroid/app/Notification;: no arguments and an Android Notification result.
				const string __id = "getForegroundServiceNotification.()Landroid/app/Notification;";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// A null Java result comes back as null, so callers must allow for no notification
				// being set.
				return global::Java.Lang.Object.GetObject<global::Android.App.Notification> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getForegroundServiceNotificationId.
		/// </summary>
		static Delegate cb_getForegroundServiceNotificationId;
		#pragma warning disable 0169
		static Delegate GetGetForegroundServiceNotificationIdHandler ()
		{
			if (cb_getForegroundServiceNotificationId == null)
				cb_getForegroundServiceNotificationId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetForegroundServiceNotificationId);
			return cb_getForegroundServiceNotificationId;
		}

		/// <summary>
		/// Returns the int from the managed getter to Java.
		/// </summary>
		static int n_GetForegroundServiceNotificationId (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ForegroundServiceNotificationId;
		}
		#pragma warning restore 0169

		public virtual unsafe int ForegroundServiceNotificationId {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getForegroundServiceNotificationId' and count(parameter)=0]"
			[Register ("getForegroundServiceNotificationId", "()I", "GetGetForegroundServiceNotificationIdHandler")]
			get {
				const string __id = "getForegroundServiceNotificationId.()I";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getIntentScanStrategyCoordinator.
		/// </summary>
		static Delegate cb_getIntentScanStrategyCoordinator;
		#pragma warning disable 0169
		static Delegate GetGetIntentScanStrategyCoordinatorHandler ()
		{
			if (cb_getIntentScanStrategyCoordinator == null)
				cb_getIntentScanStrategyCoordinator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIntentScanStrategyCoordinator);
			return cb_getIntentScanStrategyCoordinator;
		}

		/// <summary>
		/// A local reference to the managed getter's result goes back to Java as the return value.
		/// </summary>
		static IntPtr n_GetIntentScanStrategyCoordinator (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.IntentScanStrategyCoordinator);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only; each read wraps the coordinator returned by Java, or yields null if Java
		/// returns null.
		/// </summary>
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Service.IntentScanStrategyCoordinator IntentScanStrategyCoordinator {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getIntentScanStrategyCoordinator' and count(parameter)=0]"
			[Register ("getIntentScanStrategyCoordinator", "()Lorg/altbeacon/beacon/service/IntentScanStrategyCoordinator;", "GetGetIntentScanStrategyCoordinatorHandler")]
			get {
				// The result type in the signature is a class,
				// org/altbeacon/beacon/service/IntentScanStrategyCoordinator, so GetObject wraps
				// it directly.
				const string __id = "getIntentScanStrategyCoordinator.()Lorg/altbeacon/beacon/service/IntentScanStrategyCoordinator;";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.IntentScanStrategyCoordinator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Static boolean query with no setter and no callback, since static Java methods are not
		/// overridden.
		/// </summary>
		public static unsafe bool IsAndroidLScanningDisabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isAndroidLScanningDisabled' and count(parameter)=0]"
			[Register ("isAndroidLScanningDisabled", "()Z", "")]
			get {
				const string __id = "isAndroidLScanningDisabled.()Z";
			
			try {
				// InvokeBooleanMethod on StaticMethods: no receiver and no arguments.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
				return __rm;
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of isAnyConsumerBound.
		/// </summary>
		static Delegate cb_isAnyConsumerBound;
		#pragma warning disable 0169
		static Delegate GetIsAnyConsumerBoundHandler ()
		{
			if (cb_isAnyConsumerBound == null)
				cb_isAnyConsumerBound = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAnyConsumerBound);
			return cb_isAnyConsumerBound;
		}

		/// <summary>
		/// Returns the virtual getter's bool to Java.
		/// </summary>
		static bool n_IsAnyConsumerBound (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAnyConsumerBound;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only boolean; every read is a new JNI call, so two reads can differ if the Java
		/// state changes between them.
		/// </summary>
		public virtual unsafe bool IsAnyConsumerBound {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isAnyConsumerBound' and count(parameter)=0]"
			[Register ("isAnyConsumerBound", "()Z", "GetIsAnyConsumerBoundHandler")]
			get {
				const string __id = "isAnyConsumerBound.()Z";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of isAutoBindActive.
		/// </summary>
		static Delegate cb_isAutoBindActive;
		#pragma warning disable 0169
		static Delegate GetIsAutoBindActiveHandler ()
		{
			if (cb_isAutoBindActive == null)
				cb_isAutoBindActive = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAutoBindActive);
			return cb_isAutoBindActive;
		}

		/// <summary>
		/// Forwards to the virtual property so an override answers Java's query.
		/// </summary>
		static bool n_IsAutoBindActive (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAutoBindActive;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only boolean answered by Java's isAutoBindActive on each read.
		/// </summary>
		public virtual unsafe bool IsAutoBindActive {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isAutoBindActive' and count(parameter)=0]"
			[Register ("isAutoBindActive", "()Z", "GetIsAutoBindActiveHandler")]
			get {
				const string __id = "isAutoBindActive.()Z";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of isBackgroundModeUninitialized.
		/// </summary>
		static Delegate cb_isBackgroundModeUninitialized;
		#pragma warning disable 0169
		static Delegate GetIsBackgroundModeUninitializedHandler ()
		{
			if (cb_isBackgroundModeUninitialized == null)
				cb_isBackgroundModeUninitialized = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsBackgroundModeUninitialized);
			return cb_isBackgroundModeUninitialized;
		}

		/// <summary>
		/// Returns the virtual getter's bool to Java.
		/// </summary>
		static bool n_IsBackgroundModeUninitialized (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsBackgroundModeUninitialized;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only boolean mapped to isBackgroundModeUninitialized; the managed name keeps the Is
		/// prefix of the Java method.
		/// </summary>
		public virtual unsafe bool IsBackgroundModeUninitialized {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isBackgroundModeUninitialized' and count(parameter)=0]"
			[Register ("isBackgroundModeUninitialized", "()Z", "GetIsBackgroundModeUninitializedHandler")]
			get {
				const string __id = "isBackgroundModeUninitialized.()Z";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of isMainProcess.
		/// </summary>
		static Delegate cb_isMainProcess;
		#pragma warning disable 0169
		static Delegate GetIsMainProcessHandler ()
		{
			if (cb_isMainProcess == null)
				cb_isMainProcess = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsMainProcess);
			return cb_isMainProcess;
		}

		/// <summary>
		/// Forwards to the virtual property and returns its bool.
		/// </summary>
		static bool n_IsMainProcess (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMainProcess;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only boolean; CheckIfMainProcess further down is a separate void method, while this
		/// property only reads the flag.
		/// </summary>
		public virtual unsafe bool IsMainProcess {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isMainProcess' and count(parameter)=0]"
			[Register ("isMainProcess", "()Z", "GetIsMainProcessHandler")]
			get {
				const string __id = "isMainProcess.()Z";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of isScannerInDifferentProcess.
		/// </summary>
		static Delegate cb_isScannerInDifferentProcess;
		#pragma warning disable 0169
		static Delegate GetIsScannerInDifferentProcessHandler ()
		{
			if (cb_isScannerInDifferentProcess == null)
				cb_isScannerInDifferentProcess = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsScannerInDifferentProcess);
			return cb_isScannerInDifferentProcess;
		}

		/// <summary>
		/// Returns the virtual getter's bool to Java.
		/// </summary>
		static bool n_IsScannerInDifferentProcess (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsScannerInDifferentProcess;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only boolean fetched from isScannerInDifferentProcess on each read.
		/// </summary>
		public virtual unsafe bool IsScannerInDifferentProcess {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isScannerInDifferentProcess' and count(parameter)=0]"
			[Register ("isScannerInDifferentProcess", "()Z", "GetIsScannerInDifferentProcessHandler")]
			get {
				const string __id = "isScannerInDifferentProcess.()Z";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Static boolean get/set pair with no callbacks.
		/// </summary>
		public static unsafe bool ManifestCheckingDisabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getManifestCheckingDisabled' and count(parameter)=0]"
			[Register ("getManifestCheckingDisabled", "()Z", "")]
			get {
				// ()Z: no arguments and a boolean result from a static method.
				const string __id = "getManifestCheckingDisabled.()Z";
			
			try {
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
				return __rm;
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setManifestCheckingDisabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setManifestCheckingDisabled", "(Z)V", "")]
			set {
				// (Z)V: one boolean parameter and no result.
				const string __id = "setManifestCheckingDisabled.(Z)V";
			
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool is stored by value in the slot and passed as a Java boolean.
				__args [0] = new JniArgumentValue (value);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getMonitoredRegions.
		/// </summary>
		static Delegate cb_getMonitoredRegions;
		#pragma warning disable 0169
		static Delegate GetGetMonitoredRegionsHandler ()
		{
			if (cb_getMonitoredRegions == null)
				cb_getMonitoredRegions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMonitoredRegions);
			return cb_getMonitoredRegions;
		}

		/// <summary>
		/// JavaCollection&lt;Region&gt; matches the java.util.Collection return type; the local
		/// reference goes to Java as the return value.
		/// </summary>
		static IntPtr n_GetMonitoredRegions (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaCollection<global::AltBeaconOrg.BoundBeacon.Region>.ToLocalJniHandle (__this.MonitoredRegions);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only; each read wraps the java.util.Collection returned by getMonitoredRegions as
		/// ICollection&lt;Region&gt;.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.Region> MonitoredRegions {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getMonitoredRegions' and count(parameter)=0]"
			[Register ("getMonitoredRegions", "()Ljava/util/Collection;", "GetGetMonitoredRegionsHandler")]
			get {
				// ()Ljava/util/Collection;: the signature has no element type, so Region is
				// assumed on the managed side.
				const string __id = "getMonitoredRegions.()Ljava/util/Collection;";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef gives the reference to the JavaCollection wrapper.
				return global::Android.Runtime.JavaCollection<global::AltBeaconOrg.BoundBeacon.Region>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getMonitoringNotifiers.
		/// </summary>
		static Delegate cb_getMonitoringNotifiers;
		#pragma warning disable 0169
		static Delegate GetGetMonitoringNotifiersHandler ()
		{
			if (cb_getMonitoringNotifiers == null)
				cb_getMonitoringNotifiers = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMonitoringNotifiers);
			return cb_getMonitoringNotifiers;
		}

		/// <summary>
		/// Converted with JavaSet because the Java signature returns java.util.Set.
		/// </summary>
		static IntPtr n_GetMonitoringNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaSet<global::AltBeaconOrg.BoundBeacon.IMonitorNotifier>.ToLocalJniHandle (__this.MonitoringNotifiers);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Typed, overridable counterpart of the protected MonitorNotifiers property: this one
		/// calls the Java getter getMonitoringNotifiers, while MonitorNotifiers reads the field
		/// monitorNotifiers directly and returns an untyped collection.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.IMonitorNotifier> MonitoringNotifiers {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getMonitoringNotifiers' and count(parameter)=0]"
			[Register ("getMonitoringNotifiers", "()Ljava/util/Set;", "GetGetMonitoringNotifiersHandler")]
			get {
				const string __id = "getMonitoringNotifiers.()Ljava/util/Set;";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef gives the local reference to the JavaSet wrapper.
				return global::Android.Runtime.JavaSet<global::AltBeaconOrg.BoundBeacon.IMonitorNotifier>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getNonBeaconLeScanCallback.
		/// </summary>
		static Delegate cb_getNonBeaconLeScanCallback;
		#pragma warning disable 0169
		static Delegate GetGetNonBeaconLeScanCallbackHandler ()
		{
			if (cb_getNonBeaconLeScanCallback == null)
				cb_getNonBeaconLeScanCallback = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNonBeaconLeScanCallback);
			return cb_getNonBeaconLeScanCallback;
		}

		/// <summary>
		/// A local reference to the managed getter's callback goes back to Java.
		/// </summary>
		static IntPtr n_GetNonBeaconLeScanCallback (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.NonBeaconLeScanCallback);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cache for the delegate behind Java calls of setNonBeaconLeScanCallback.
		/// </summary>
		static Delegate cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_;
		#pragma warning disable 0169
		static Delegate GetSetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_Handler ()
		{
			if (cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ == null)
				cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_);
			return cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_;
		}

		/// <summary>
		/// Both handles are borrowed; the callback handle is mapped to its INonBeaconLeScanCallback
		/// peer and stored through the virtual setter.
		/// </summary>
		static void n_SetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallback callback = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.NonBeaconLeScanCallback = callback;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get/set pair for a callback typed by the scanner package's NonBeaconLeScanCallback
		/// interface.
		/// </summary>
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallback NonBeaconLeScanCallback {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getNonBeaconLeScanCallback' and count(parameter)=0]"
			[Register ("getNonBeaconLeScanCallback", "()Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;", "GetGetNonBeaconLeScanCallbackHandler")]
			get {
				// No arguments; the result type is the scanner callback interface.
				const string __id = "getNonBeaconLeScanCallback.()Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallback> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setNonBeaconLeScanCallback' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.service.scanner.NonBeaconLeScanCallback']]"
			[Register ("setNonBeaconLeScanCallback", "(Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;)V", "GetSetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_Handler")]
			set {
				// One callback argument and no result.
				const string __id = "setNonBeaconLeScanCallback.(Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A non-null callback must derive from Java.Lang.Object or the cast throws; null
				// is sent as Java null.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the callback wrapper alive until Java has its handle.
				GC.KeepAlive (value);
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getRangedRegions.
		/// </summary>
		static Delegate cb_getRangedRegions;
		#pragma warning disable 0169
		static Delegate GetGetRangedRegionsHandler ()
		{
			if (cb_getRangedRegions == null)
				cb_getRangedRegions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRangedRegions);
			return cb_getRangedRegions;
		}

		/// <summary>
		/// Returns a JavaCollection&lt;Region&gt; local reference to Java.
		/// </summary>
		static IntPtr n_GetRangedRegions (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaCollection<global::AltBeaconOrg.BoundBeacon.Region>.ToLocalJniHandle (__this.RangedRegions);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only; the same Collection wrapping as MonitoredRegions, but from getRangedRegions.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.Region> RangedRegions {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getRangedRegions' and count(parameter)=0]"
			[Register ("getRangedRegions", "()Ljava/util/Collection;", "GetGetRangedRegionsHandler")]
			get {
				const string __id = "getRangedRegions.()Ljava/util/Collection;";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef gives the reference to the JavaCollection wrapper.
				return global::Android.Runtime.JavaCollection<global::AltBeaconOrg.BoundBeacon.Region>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getRangingNotifiers.
		/// </summary>
		static Delegate cb_getRangingNotifiers;
		#pragma warning disable 0169
		static Delegate GetGetRangingNotifiersHandler ()
		{
			if (cb_getRangingNotifiers == null)
				cb_getRangingNotifiers = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRangingNotifiers);
			return cb_getRangingNotifiers;
		}

		/// <summary>
		/// Converted with JavaSet to match the java.util.Set return type.
		/// </summary>
		static IntPtr n_GetRangingNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaSet<global::AltBeaconOrg.BoundBeacon.IRangeNotifier>.ToLocalJniHandle (__this.RangingNotifiers);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Typed, overridable view reached through getRangingNotifiers, unlike the protected
		/// RangeNotifiers property that reads the rangeNotifiers field directly.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.IRangeNotifier> RangingNotifiers {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getRangingNotifiers' and count(parameter)=0]"
			[Register ("getRangingNotifiers", "()Ljava/util/Set;", "GetGetRangingNotifiersHandler")]
			get {
				const string __id = "getRangingNotifiers.()Ljava/util/Set;";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The JavaSet wrapper takes over the returned local reference.
				return global::Android.Runtime.JavaSet<global::AltBeaconOrg.BoundBeacon.IRangeNotifier>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Static long get/set with no callbacks; the const DefaultExitPeriod (10000) mirrors a
		/// Java field and is compiled into callers.
		/// </summary>
		public static unsafe long RegionExitPeriod {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getRegionExitPeriod' and count(parameter)=0]"
			[Register ("getRegionExitPeriod", "()J", "")]
			get {
				// ()J: a long result from a static method with no arguments.
				const string __id = "getRegionExitPeriod.()J";
			
			try {
				var __rm = _members.StaticMethods.InvokeInt64Method (__id, null);
				return __rm;
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setRegionExitPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setRegionExitPeriod", "(J)V", "")]
			set {
				// (J)V: one long argument for the static setter.
				const string __id = "setRegionExitPeriod.(J)V";
			
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The long is copied into the slot, so nothing needs keeping alive.
				__args [0] = new JniArgumentValue (value);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of isRegionStatePersistenceEnabled.
		/// </summary>
		static Delegate cb_isRegionStatePersistenceEnabled;
		#pragma warning disable 0169
		static Delegate GetIsRegionStatePersistenceEnabledHandler ()
		{
			if (cb_isRegionStatePersistenceEnabled == null)
				cb_isRegionStatePersistenceEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRegionStatePersistenceEnabled);
			return cb_isRegionStatePersistenceEnabled;
		}

		/// <summary>
		/// The managed property drops the Java is prefix, but this entry forwards Java's
		/// isRegionStatePersistenceEnabled to it.
		/// </summary>
		static bool n_IsRegionStatePersistenceEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RegionStatePersistenceEnabled;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cache for the delegate behind Java calls of setRegionStatePersistenceEnabled(boolean).
		/// </summary>
		static Delegate cb_setRegionStatePersistenceEnabled_Z;
		#pragma warning disable 0169
		static Delegate GetSetRegionStatePersistenceEnabled_ZHandler ()
		{
			if (cb_setRegionStatePersistenceEnabled_Z == null)
				cb_setRegionStatePersistenceEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetRegionStatePersistenceEnabled_Z);
			return cb_setRegionStatePersistenceEnabled_Z;
		}

		/// <summary>
		/// enabled arrives already converted to bool and goes to the virtual setter.
		/// </summary>
		static void n_SetRegionStatePersistenceEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RegionStatePersistenceEnabled = enabled;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Boolean get/set pair; the getter maps to isRegionStatePersistenceEnabled and the setter
		/// to setRegionStatePersistenceEnabled.
		/// </summary>
		public virtual unsafe bool RegionStatePersistenceEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isRegionStatePersistenceEnabled' and count(parameter)=0]"
			[Register ("isRegionStatePersistenceEnabled", "()Z", "GetIsRegionStatePersistenceEnabledHandler")]
			get {
				// ()Z: no arguments and a boolean result.
				const string __id = "isRegionStatePersistenceEnabled.()Z";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setRegionStatePersistenceEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setRegionStatePersistenceEnabled", "(Z)V", "GetSetRegionStatePersistenceEnabled_ZHandler")]
			set {
				// (Z)V: one boolean argument and no result.
				const string __id = "setRegionStatePersistenceEnabled.(Z)V";
			
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Static property holding a java.lang.Class, exposed as Java.Lang.Class rather than
		/// System.Type.
		/// </summary>
		public static unsafe global::Java.Lang.Class RssiFilterImplClass {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getRssiFilterImplClass' and count(parameter)=0]"
			[Register ("getRssiFilterImplClass", "()Ljava/lang/Class;", "")]
			get {
				// ()Ljava/lang/Class;: no arguments and a Class result.
				const string __id = "getRssiFilterImplClass.()Ljava/lang/Class;";
			
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// A Java null yields null; otherwise the Class object is wrapped.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setRssiFilterImplClass' and count(parameter)=1 and parameter[1][@type='java.lang.Class']]"
			[Register ("setRssiFilterImplClass", "(Ljava/lang/Class;)V", "")]
			set {
				// (Ljava/lang/Class;)V: one Class argument and no result.
				const string __id = "setRssiFilterImplClass.(Ljava/lang/Class;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Java.Lang.Class already derives from Java.Lang.Object, so this cast cannot fail
				// for a non-null value.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps the Class wrapper alive across the static call.
				GC.KeepAlive (value);
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of getScheduledScanJobsEnabled.
		/// </summary>
		static Delegate cb_getScheduledScanJobsEnabled;
		#pragma warning disable 0169
		static Delegate GetGetScheduledScanJobsEnabledHandler ()
		{
			if (cb_getScheduledScanJobsEnabled == null)
				cb_getScheduledScanJobsEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetScheduledScanJobsEnabled);
			return cb_getScheduledScanJobsEnabled;
		}

		/// <summary>
		/// Returns the virtual getter's bool to Java.
		/// </summary>
		static bool n_GetScheduledScanJobsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ScheduledScanJobsEnabled;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Get-only; the Java setter is named setEnableScheduledScanJobs, so it is bound as the
		/// separate method SetEnableScheduledScanJobs instead of a set accessor.
		/// </summary>
		public virtual unsafe bool ScheduledScanJobsEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getScheduledScanJobsEnabled' and count(parameter)=0]"
			[Register ("getScheduledScanJobsEnabled", "()Z", "GetGetScheduledScanJobsEnabledHandler")]
			get {
				const string __id = "getScheduledScanJobsEnabled.()Z";
			
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of addMonitorNotifier.
		/// </summary>
		static Delegate cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		#pragma warning disable 0169
		static Delegate GetAddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler ()
		{
			if (cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == null)
				cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_);
			return cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		}

		/// <summary>
		/// The borrowed notifier handle is mapped to its IMonitorNotifier peer and passed to the
		/// virtual AddMonitorNotifier, so a subclass override sees Java's calls.
		/// </summary>
		static void n_AddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_notifier)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.IMonitorNotifier notifier = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IMonitorNotifier> (native_notifier, JniHandleOwnership.DoNotTransfer);
			__this.AddMonitorNotifier (notifier);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='addMonitorNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.MonitorNotifier']]"
		[Register ("addMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)V", "GetAddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler")]
		public virtual unsafe void AddMonitorNotifier (global::AltBeaconOrg.BoundBeacon.IMonitorNotifier notifier)
		{
			// (Lorg/altbeacon/beacon/MonitorNotifier;)V: one MonitorNotifier argument and no
			// result.
			const string __id = "addMonitorNotifier.(Lorg/altbeacon/beacon/MonitorNotifier;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A non-null notifier must derive from Java.Lang.Object; a managed class that only
				// implements IMonitorNotifier makes this cast throw InvalidCastException.
				__args [0] = new JniArgumentValue ((notifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notifier).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the notifier wrapper alive until Java has received its handle.
				GC.KeepAlive (notifier);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of addRangeNotifier.
		/// </summary>
		static Delegate cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		#pragma warning disable 0169
		static Delegate GetAddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Mirrors the monitor variant: the notifier is looked up as IRangeNotifier and handed to
		/// the virtual AddRangeNotifier.
		/// </summary>
		static void n_AddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_notifier)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.IRangeNotifier notifier = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IRangeNotifier> (native_notifier, JniHandleOwnership.DoNotTransfer);
			__this.AddRangeNotifier (notifier);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='addRangeNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.RangeNotifier']]"
		[Register ("addRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V", "GetAddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
		public virtual unsafe void AddRangeNotifier (global::AltBeaconOrg.BoundBeacon.IRangeNotifier notifier)
		{
			// One RangeNotifier argument and no result.
			const string __id = "addRangeNotifier.(Lorg/altbeacon/beacon/RangeNotifier;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The same Java.Lang.Object requirement holds for non-null notifiers; null becomes
				// Java null.
				__args [0] = new JniArgumentValue ((notifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notifier).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the notifier alive until the JNI call returns.
				GC.KeepAlive (notifier);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of applySettings.
		/// </summary>
		static Delegate cb_applySettings;
		#pragma warning disable 0169
		static Delegate GetApplySettingsHandler ()
		{
			if (cb_applySettings == null)
				cb_applySettings = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ApplySettings);
			return cb_applySettings;
		}

		/// <summary>
		/// No arguments and no result; only the peer lookup and the virtual call happen.
		/// </summary>
		static void n_ApplySettings (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ApplySettings ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='applySettings' and count(parameter)=0]"
		[Register ("applySettings", "()V", "GetApplySettingsHandler")]
		public virtual unsafe void ApplySettings ()
		{
			// ()V: no parameters and no result, so the argument pointer is null.
			const string __id = "applySettings.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of bindInternal.
		/// </summary>
		static Delegate cb_bindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_;
		#pragma warning disable 0169
		static Delegate GetBindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_Handler ()
		{
			if (cb_bindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_ == null)
				cb_bindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_BindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_);
			return cb_bindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_;
		}

		/// <summary>
		/// The consumer handle is borrowed and mapped to its IInternalBeaconConsumer peer before
		/// the virtual call.
		/// </summary>
		static void n_BindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_consumer)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.IInternalBeaconConsumer consumer = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IInternalBeaconConsumer> (native_consumer, JniHandleOwnership.DoNotTransfer);
			__this.BindInternal (consumer);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='bindInternal' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.InternalBeaconConsumer']]"
		[Register ("bindInternal", "(Lorg/altbeacon/beacon/InternalBeaconConsumer;)V", "GetBindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_Handler")]
		public virtual unsafe void BindInternal (global::AltBeaconOrg.BoundBeacon.IInternalBeaconConsumer consumer)
		{
			// One InternalBeaconConsumer argument and no result.
			const string __id = "bindInternal.(Lorg/altbeacon/beacon/InternalBeaconConsumer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Interface-typed argument: a non-null consumer must derive from Java.Lang.Object
				// or the cast throws.
				__args [0] = new JniArgumentValue ((consumer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) consumer).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the consumer alive until Java has its handle.
				GC.KeepAlive (consumer);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of checkAvailability.
		/// </summary>
		static Delegate cb_checkAvailability;
		#pragma warning disable 0169
		static Delegate GetCheckAvailabilityHandler ()
		{
			if (cb_checkAvailability == null)
				cb_checkAvailability = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CheckAvailability);
			return cb_checkAvailability;
		}

		/// <summary>
		/// Returns the virtual method's bool to Java.
		/// </summary>
		static bool n_CheckAvailability (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CheckAvailability ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='checkAvailability' and count(parameter)=0]"
		[Register ("checkAvailability", "()Z", "GetCheckAvailabilityHandler")]
		public virtual unsafe bool CheckAvailability ()
		{
			// ()Z: no arguments; the boolean from Java is returned unchanged.
			const string __id = "checkAvailability.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of checkIfMainProcess.
		/// </summary>
		static Delegate cb_checkIfMainProcess;
		#pragma warning disable 0169
		static Delegate GetCheckIfMainProcessHandler ()
		{
			if (cb_checkIfMainProcess == null)
				cb_checkIfMainProcess = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CheckIfMainProcess);
			return cb_checkIfMainProcess;
		}

		/// <summary>
		/// Calls the protected virtual method, so a subclass override runs when Java invokes it.
		/// </summary>
		static void n_CheckIfMainProcess (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CheckIfMainProcess ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='checkIfMainProcess' and count(parameter)=0]"
		[Register ("checkIfMainProcess", "()V", "GetCheckIfMainProcessHandler")]
		protected virtual unsafe void CheckIfMainProcess ()
		{
			// Protected wrapper of an argument-free void Java method; subclasses may override it,
			// and Java calls still reach the override through the handler.
			const string __id = "checkIfMainProcess.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of disableForegroundServiceScanning.
		/// </summary>
		static Delegate cb_disableForegroundServiceScanning;
		#pragma warning disable 0169
		static Delegate GetDisableForegroundServiceScanningHandler ()
		{
			if (cb_disableForegroundServiceScanning == null)
				cb_disableForegroundServiceScanning = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisableForegroundServiceScanning);
			return cb_disableForegroundServiceScanning;
		}

		/// <summary>
		/// No arguments; only the peer lookup and the virtual call.
		/// </summary>
		static void n_DisableForegroundServiceScanning (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableForegroundServiceScanning ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='disableForegroundServiceScanning' and count(parameter)=0]"
		[Register ("disableForegroundServiceScanning", "()V", "GetDisableForegroundServiceScanningHandler")]
		public virtual unsafe void DisableForegroundServiceScanning ()
		{
			// ()V: no parameters and no result.
			const string __id = "disableForegroundServiceScanning.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of enableForegroundServiceScanning, the only
		/// method here with two parameters.
		/// </summary>
		static Delegate cb_enableForegroundServiceScanning_Landroid_app_Notification_I;
		#pragma warning disable 0169
		static Delegate GetEnableForegroundServiceScanning_Landroid_app_Notification_IHandler ()
		{
			if (cb_enableForegroundServiceScanning_Landroid_app_Notification_I == null)
				cb_enableForegroundServiceScanning_Landroid_app_Notification_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_EnableForegroundServiceScanning_Landroid_app_Notification_I);
			return cb_enableForegroundServiceScanning_Landroid_app_Notification_I;
		}

		/// <summary>
		/// The Notification handle is borrowed and mapped to its peer; notificationId arrives as a
		/// plain int and passes through unchanged.
		/// </summary>
		static void n_EnableForegroundServiceScanning_Landroid_app_Notification_I (IntPtr jnienv, IntPtr native__this, IntPtr native_notification, int notificationId)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Notification notification = global::Java.Lang.Object.GetObject<global::Android.App.Notification> (native_notification, JniHandleOwnership.DoNotTransfer);
			__this.EnableForegroundServiceScanning (notification, notificationId);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='enableForegroundServiceScanning' and count(parameter)=2 and parameter[1][@type='android.app.Notification'] and parameter[2][@type='int']]"
		[Register ("enableForegroundServiceScanning", "(Landroid/app/Notification;I)V", "GetEnableForegroundServiceScanning_Landroid_app_Notification_IHandler")]
		public virtual unsafe void EnableForegroundServiceScanning (global::Android.App.Notification notification, int notificationId)
		{
			// (Landroid/app/Notification;I)V: a Notification then an int, in that order, matching
			// the two slots below.
			const string __id = "enableForegroundServiceScanning.(Landroid/app/Notification;I)V";
			try {
				// Two slots, filled in parameter order; swapping them would break the match with
				// the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((notification == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notification).Handle);
				// The int is stored by value, so only the Notification needs keeping alive.
				__args [1] = new JniArgumentValue (notificationId);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the Notification wrapper alive until the JNI call returns.
				GC.KeepAlive (notification);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of foregroundServiceStartFailed.
		/// </summary>
		static Delegate cb_foregroundServiceStartFailed;
		#pragma warning disable 0169
		static Delegate GetForegroundServiceStartFailedHandler ()
		{
			if (cb_foregroundServiceStartFailed == null)
				cb_foregroundServiceStartFailed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ForegroundServiceStartFailed);
			return cb_foregroundServiceStartFailed;
		}

		/// <summary>
		/// Returns the virtual method's bool to Java.
		/// </summary>
		static bool n_ForegroundServiceStartFailed (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ForegroundServiceStartFailed ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='foregroundServiceStartFailed' and count(parameter)=0]"
		[Register ("foregroundServiceStartFailed", "()Z", "GetForegroundServiceStartFailedHandler")]
		public virtual unsafe bool ForegroundServiceStartFailed ()
		{
			// ()Z: a boolean answer from Java, returned unchanged.
			const string __id = "foregroundServiceStartFailed.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getInstanceForApplication' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInstanceForApplication", "(Landroid/content/Context;)Lorg/altbeacon/beacon/BeaconManager;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.BeaconManager GetInstanceForApplication (global::Android.Content.Context context)
		{
			// Static factory wrapper with no callback; it takes a Context and returns a
			// BeaconManager.
			const string __id = "getInstanceForApplication.(Landroid/content/Context;)Lorg/altbeacon/beacon/BeaconManager;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Java null for a null context; otherwise the Context handle is borrowed.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The static call returns a local reference to the Java BeaconManager.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject reuses the managed peer already tied to that Java object when one
				// exists, so repeated calls that return the same Java instance yield the same
				// wrapper; otherwise it builds one through the protected (IntPtr,
				// JniHandleOwnership) constructor.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Context alive across the static call.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of handleStategyFailover; the key string must
		/// match the Java method name character for character.
		/// </summary>
		static Delegate cb_handleStategyFailover;
		#pragma warning disable 0169
		static Delegate GetHandleStategyFailoverHandler ()
		{
			if (cb_handleStategyFailover == null)
				cb_handleStategyFailover = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HandleStategyFailover);
			return cb_handleStategyFailover;
		}

		/// <summary>
		/// No arguments; forwards to the virtual method.
		/// </summary>
		static void n_HandleStategyFailover (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleStategyFailover ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='handleStategyFailover' and count(parameter)=0]"
		[Register ("handleStategyFailover", "()V", "GetHandleStategyFailoverHandler")]
		public virtual unsafe void HandleStategyFailover ()
		{
			// ()V: no parameters and no result.
			const string __id = "handleStategyFailover.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of isRegionViewModelInitialized.
		/// </summary>
		static Delegate cb_isRegionViewModelInitialized_Lorg_altbeacon_beacon_Region_;
		#pragma warning disable 0169
		static Delegate GetIsRegionViewModelInitialized_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_isRegionViewModelInitialized_Lorg_altbeacon_beacon_Region_ == null)
				cb_isRegionViewModelInitialized_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsRegionViewModelInitialized_Lorg_altbeacon_beacon_Region_);
			return cb_isRegionViewModelInitialized_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// The region handle is borrowed and mapped to its managed Region before the virtual call;
		/// the bool result goes back to Java.
		/// </summary>
		static bool n_IsRegionViewModelInitialized_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Region region = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer);
			return __this.IsRegionViewModelInitialized (region);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isRegionViewModelInitialized' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("isRegionViewModelInitialized", "(Lorg/altbeacon/beacon/Region;)Z", "GetIsRegionViewModelInitialized_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe bool IsRegionViewModelInitialized (global::AltBeaconOrg.BoundBeacon.Region region)
		{
			// (Lorg/altbeacon/beacon/Region;)Z: one Region argument and a boolean result.
			const string __id = "isRegionViewModelInitialized.(Lorg/altbeacon/beacon/Region;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Region is a class bound to a Java type, so its Handle is read directly without
				// the cast that interface-typed arguments need.
				__args [0] = new JniArgumentValue ((region == null) ? IntPtr.Zero : region.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the region alive until the boolean has come back.
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of removeAllMonitorNotifiers.
		/// </summary>
		static Delegate cb_removeAllMonitorNotifiers;
		#pragma warning disable 0169
		static Delegate GetRemoveAllMonitorNotifiersHandler ()
		{
			if (cb_removeAllMonitorNotifiers == null)
				cb_removeAllMonitorNotifiers = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RemoveAllMonitorNotifiers);
			return cb_removeAllMonitorNotifiers;
		}

		/// <summary>
		/// No arguments; forwards to the virtual method.
		/// </summary>
		static void n_RemoveAllMonitorNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAllMonitorNotifiers ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeAllMonitorNotifiers' and count(parameter)=0]"
		[Register ("removeAllMonitorNotifiers", "()V", "GetRemoveAllMonitorNotifiersHandler")]
		public virtual unsafe void RemoveAllMonitorNotifiers ()
		{
			// ()V: no parameters and no result.
			const string __id = "removeAllMonitorNotifiers.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of removeAllRangeNotifiers.
		/// </summary>
		static Delegate cb_removeAllRangeNotifiers;
		#pragma warning disable 0169
		static Delegate GetRemoveAllRangeNotifiersHandler ()
		{
			if (cb_removeAllRangeNotifiers == null)
				cb_removeAllRangeNotifiers = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RemoveAllRangeNotifiers);
			return cb_removeAllRangeNotifiers;
		}

		/// <summary>
		/// No arguments; forwards to the virtual method.
		/// </summary>
		static void n_RemoveAllRangeNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAllRangeNotifiers ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeAllRangeNotifiers' and count(parameter)=0]"
		[Register ("removeAllRangeNotifiers", "()V", "GetRemoveAllRangeNotifiersHandler")]
		public virtual unsafe void RemoveAllRangeNotifiers ()
		{
			// ()V: no parameters and no result.
			const string __id = "removeAllRangeNotifiers.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of removeMonitorNotifier, which, unlike
		/// addMonitorNotifier, returns a boolean.
		/// </summary>
		static Delegate cb_removeMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		#pragma warning disable 0169
		static Delegate GetRemoveMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler ()
		{
			if (cb_removeMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == null)
				cb_removeMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_RemoveMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_);
			return cb_removeMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		}

		/// <summary>
		/// Returns the virtual method's bool to Java after mapping the borrowed notifier handle.
		/// </summary>
		static bool n_RemoveMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_notifier)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.IMonitorNotifier notifier = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IMonitorNotifier> (native_notifier, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveMonitorNotifier (notifier);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeMonitorNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.MonitorNotifier']]"
		[Register ("removeMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)Z", "GetRemoveMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler")]
		public virtual unsafe bool RemoveMonitorNotifier (global::AltBeaconOrg.BoundBeacon.IMonitorNotifier notifier)
		{
			// (Lorg/altbeacon/beacon/MonitorNotifier;)Z: one MonitorNotifier argument and a
			// boolean result, returned unchanged.
			const string __id = "removeMonitorNotifier.(Lorg/altbeacon/beacon/MonitorNotifier;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A non-null notifier must derive from Java.Lang.Object; null is passed as Java
				// null.
				__args [0] = new JniArgumentValue ((notifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notifier).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the notifier alive until the result is back.
				GC.KeepAlive (notifier);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of removeRangeNotifier, which returns a
		/// boolean.
		/// </summary>
		static Delegate cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		#pragma warning disable 0169
		static Delegate GetRemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_RemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Returns the virtual method's bool after mapping the borrowed notifier to IRangeNotifier.
		/// </summary>
		static bool n_RemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_notifier)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.IRangeNotifier notifier = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IRangeNotifier> (native_notifier, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveRangeNotifier (notifier);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeRangeNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.RangeNotifier']]"
		[Register ("removeRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)Z", "GetRemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
		public virtual unsafe bool RemoveRangeNotifier (global::AltBeaconOrg.BoundBeacon.IRangeNotifier notifier)
		{
			// One RangeNotifier argument and a boolean result.
			const string __id = "removeRangeNotifier.(Lorg/altbeacon/beacon/RangeNotifier;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same Java.Lang.Object cast rule as the other notifier arguments.
				__args [0] = new JniArgumentValue ((notifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notifier).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the notifier alive across the call.
				GC.KeepAlive (notifier);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of requestStateForRegion.
		/// </summary>
		static Delegate cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_;
		#pragma warning disable 0169
		static Delegate GetRequestStateForRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RequestStateForRegion_Lorg_altbeacon_beacon_Region_);
			return cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// The borrowed region handle is mapped to its Region peer and passed to the virtual
		/// method.
		/// </summary>
		static void n_RequestStateForRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Region region = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer);
			__this.RequestStateForRegion (region);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='requestStateForRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("requestStateForRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetRequestStateForRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void RequestStateForRegion (global::AltBeaconOrg.BoundBeacon.Region region)
		{
			// One Region argument and no result.
			const string __id = "requestStateForRegion.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region is passed as Java null; otherwise its handle is borrowed.
				__args [0] = new JniArgumentValue ((region == null) ? IntPtr.Zero : region.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the region alive until the JNI call returns.
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of retryForegroundServiceScanning.
		/// </summary>
		static Delegate cb_retryForegroundServiceScanning;
		#pragma warning disable 0169
		static Delegate GetRetryForegroundServiceScanningHandler ()
		{
			if (cb_retryForegroundServiceScanning == null)
				cb_retryForegroundServiceScanning = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RetryForegroundServiceScanning);
			return cb_retryForegroundServiceScanning;
		}

		/// <summary>
		/// No arguments; forwards to the virtual method.
		/// </summary>
		static void n_RetryForegroundServiceScanning (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RetryForegroundServiceScanning ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='retryForegroundServiceScanning' and count(parameter)=0]"
		[Register ("retryForegroundServiceScanning", "()V", "GetRetryForegroundServiceScanningHandler")]
		public virtual unsafe void RetryForegroundServiceScanning ()
		{
			// ()V: no parameters and no result.
			const string __id = "retryForegroundServiceScanning.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of setBackgroundModeInternal(boolean).
		/// </summary>
		static Delegate cb_setBackgroundModeInternal_Z;
		#pragma warning disable 0169
		static Delegate GetSetBackgroundModeInternal_ZHandler ()
		{
			if (cb_setBackgroundModeInternal_Z == null)
				cb_setBackgroundModeInternal_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetBackgroundModeInternal_Z);
			return cb_setBackgroundModeInternal_Z;
		}

		/// <summary>
		/// backgroundMode arrives as bool and is forwarded to the virtual method.
		/// </summary>
		static void n_SetBackgroundModeInternal_Z (IntPtr jnienv, IntPtr native__this, bool backgroundMode)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBackgroundModeInternal (backgroundMode);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBackgroundModeInternal' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setBackgroundModeInternal", "(Z)V", "GetSetBackgroundModeInternal_ZHandler")]
		public virtual unsafe void SetBackgroundModeInternal (bool backgroundMode)
		{
			// (Z)V: one boolean argument and no result.
			const string __id = "setBackgroundModeInternal.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag is stored by value, so nothing needs keeping alive.
				__args [0] = new JniArgumentValue (backgroundMode);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDebug", "(Z)V", "")]
		public static unsafe void SetDebug (bool debug)
		{
			// Static and not overridable, so it has no handler or n_ entry; (Z)V takes one
			// boolean.
			const string __id = "setDebug.(Z)V";
		
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool is copied into the slot as a Java boolean.
				__args [0] = new JniArgumentValue (debug);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of setEnableScheduledScanJobs(boolean).
		/// </summary>
		static Delegate cb_setEnableScheduledScanJobs_Z;
		#pragma warning disable 0169
		static Delegate GetSetEnableScheduledScanJobs_ZHandler ()
		{
			if (cb_setEnableScheduledScanJobs_Z == null)
				cb_setEnableScheduledScanJobs_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEnableScheduledScanJobs_Z);
			return cb_setEnableScheduledScanJobs_Z;
		}

		/// <summary>
		/// enabled is forwarded unchanged to the virtual method.
		/// </summary>
		static void n_SetEnableScheduledScanJobs_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEnableScheduledScanJobs (enabled);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setEnableScheduledScanJobs' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setEnableScheduledScanJobs", "(Z)V", "GetSetEnableScheduledScanJobs_ZHandler")]
		public virtual unsafe void SetEnableScheduledScanJobs (bool enabled)
		{
			// (Z)V: one boolean argument; ScheduledScanJobsEnabled above is the read side.
			const string __id = "setEnableScheduledScanJobs.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag is stored by value in the slot.
				__args [0] = new JniArgumentValue (enabled);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of setIntentScanningStrategyEnabled(boolean).
		/// </summary>
		static Delegate cb_setIntentScanningStrategyEnabled_Z;
		#pragma warning disable 0169
		static Delegate GetSetIntentScanningStrategyEnabled_ZHandler ()
		{
			if (cb_setIntentScanningStrategyEnabled_Z == null)
				cb_setIntentScanningStrategyEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetIntentScanningStrategyEnabled_Z);
			return cb_setIntentScanningStrategyEnabled_Z;
		}

		/// <summary>
		/// enabled is forwarded unchanged to the virtual method.
		/// </summary>
		static void n_SetIntentScanningStrategyEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetIntentScanningStrategyEnabled (enabled);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setIntentScanningStrategyEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setIntentScanningStrategyEnabled", "(Z)V", "GetSetIntentScanningStrategyEnabled_ZHandler")]
		public virtual unsafe void SetIntentScanningStrategyEnabled (bool enabled)
		{
			// (Z)V: one boolean argument and no result.
			const string __id = "setIntentScanningStrategyEnabled.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (enabled);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of setMaxTrackingAge(int).
		/// </summary>
		static Delegate cb_setMaxTrackingAge_I;
		#pragma warning disable 0169
		static Delegate GetSetMaxTrackingAge_IHandler ()
		{
			if (cb_setMaxTrackingAge_I == null)
				cb_setMaxTrackingAge_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMaxTrackingAge_I);
			return cb_setMaxTrackingAge_I;
		}

		/// <summary>
		/// maxTrackingAge arrives as an int and is passed on unchanged; no range check happens in
		/// this layer.
		/// </summary>
		static void n_SetMaxTrackingAge_I (IntPtr jnienv, IntPtr native__this, int maxTrackingAge)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxTrackingAge (maxTrackingAge);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setMaxTrackingAge' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaxTrackingAge", "(I)V", "GetSetMaxTrackingAge_IHandler")]
		public virtual unsafe void SetMaxTrackingAge (int maxTrackingAge)
		{
			// (I)V: one int parameter and no result.
			const string __id = "setMaxTrackingAge.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is copied into the slot, so nothing needs keeping alive.
				__args [0] = new JniArgumentValue (maxTrackingAge);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of setScannerInSameProcess(boolean).
		/// </summary>
		static Delegate cb_setScannerInSameProcess_Z;
		#pragma warning disable 0169
		static Delegate GetSetScannerInSameProcess_ZHandler ()
		{
			if (cb_setScannerInSameProcess_Z == null)
				cb_setScannerInSameProcess_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetScannerInSameProcess_Z);
			return cb_setScannerInSameProcess_Z;
		}

		/// <summary>
		/// isScanner is forwarded unchanged to the virtual method.
		/// </summary>
		static void n_SetScannerInSameProcess_Z (IntPtr jnienv, IntPtr native__this, bool isScanner)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetScannerInSameProcess (isScanner);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setScannerInSameProcess' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScannerInSameProcess", "(Z)V", "GetSetScannerInSameProcess_ZHandler")]
		public virtual unsafe void SetScannerInSameProcess (bool isScanner)
		{
			// (Z)V: one boolean argument and no result.
			const string __id = "setScannerInSameProcess.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (isScanner);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setUseTrackingCache' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setUseTrackingCache", "(Z)V", "")]
		public static unsafe void SetUseTrackingCache (bool useTrackingCache)
		{
			// Static and not overridable, so it has no handler or n_ entry; (Z)V takes one
			// boolean.
			const string __id = "setUseTrackingCache.(Z)V";
		
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag is copied into the slot as a Java boolean.
				__args [0] = new JniArgumentValue (useTrackingCache);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of shutdownIfIdle.
		/// </summary>
		static Delegate cb_shutdownIfIdle;
		#pragma warning disable 0169
		static Delegate GetShutdownIfIdleHandler ()
		{
			if (cb_shutdownIfIdle == null)
				cb_shutdownIfIdle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ShutdownIfIdle);
			return cb_shutdownIfIdle;
		}

		/// <summary>
		/// Returns the virtual method's bool to Java.
		/// </summary>
		static bool n_ShutdownIfIdle (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShutdownIfIdle ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='shutdownIfIdle' and count(parameter)=0]"
		[Register ("shutdownIfIdle", "()Z", "GetShutdownIfIdleHandler")]
		public virtual unsafe bool ShutdownIfIdle ()
		{
			// ()Z: no arguments; Java's boolean is returned unchanged.
			const string __id = "shutdownIfIdle.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of startMonitoring.
		/// </summary>
		static Delegate cb_startMonitoring_Lorg_altbeacon_beacon_Region_;
		#pragma warning disable 0169
		static Delegate GetStartMonitoring_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_startMonitoring_Lorg_altbeacon_beacon_Region_ == null)
				cb_startMonitoring_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartMonitoring_Lorg_altbeacon_beacon_Region_);
			return cb_startMonitoring_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// The borrowed region handle is mapped to its Region peer before the virtual call.
		/// </summary>
		static void n_StartMonitoring_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Region region = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer);
			__this.StartMonitoring (region);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='startMonitoring' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("startMonitoring", "(Lorg/altbeacon/beacon/Region;)V", "GetStartMonitoring_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StartMonitoring (global::AltBeaconOrg.BoundBeacon.Region region)
		{
			// One Region argument and no result.
			const string __id = "startMonitoring.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region is passed as Java null; otherwise its handle is borrowed.
				__args [0] = new JniArgumentValue ((region == null) ? IntPtr.Zero : region.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the region alive until Java has its handle.
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of startRangingBeacons.
		/// </summary>
		static Delegate cb_startRangingBeacons_Lorg_altbeacon_beacon_Region_;
		#pragma warning disable 0169
		static Delegate GetStartRangingBeacons_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_startRangingBeacons_Lorg_altbeacon_beacon_Region_ == null)
				cb_startRangingBeacons_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartRangingBeacons_Lorg_altbeacon_beacon_Region_);
			return cb_startRangingBeacons_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// The borrowed region handle is mapped to its Region peer before the virtual call.
		/// </summary>
		static void n_StartRangingBeacons_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Region region = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer);
			__this.StartRangingBeacons (region);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='startRangingBeacons' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("startRangingBeacons", "(Lorg/altbeacon/beacon/Region;)V", "GetStartRangingBeacons_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StartRangingBeacons (global::AltBeaconOrg.BoundBeacon.Region region)
		{
			// One Region argument and no result.
			const string __id = "startRangingBeacons.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region is passed as Java null; Region needs no interface cast.
				__args [0] = new JniArgumentValue ((region == null) ? IntPtr.Zero : region.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the region alive across the call.
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of stopMonitoring.
		/// </summary>
		static Delegate cb_stopMonitoring_Lorg_altbeacon_beacon_Region_;
		#pragma warning disable 0169
		static Delegate GetStopMonitoring_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_stopMonitoring_Lorg_altbeacon_beacon_Region_ == null)
				cb_stopMonitoring_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StopMonitoring_Lorg_altbeacon_beacon_Region_);
			return cb_stopMonitoring_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Maps the borrowed region and forwards it to the virtual method.
		/// </summary>
		static void n_StopMonitoring_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Region region = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer);
			__this.StopMonitoring (region);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='stopMonitoring' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("stopMonitoring", "(Lorg/altbeacon/beacon/Region;)V", "GetStopMonitoring_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StopMonitoring (global::AltBeaconOrg.BoundBeacon.Region region)
		{
			// One Region argument and no result; it pairs with StartMonitoring by name only in
			// this layer.
			const string __id = "stopMonitoring.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region is passed as Java null.
				__args [0] = new JniArgumentValue ((region == null) ? IntPtr.Zero : region.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the region alive until the call returns.
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of stopRangingBeacons.
		/// </summary>
		static Delegate cb_stopRangingBeacons_Lorg_altbeacon_beacon_Region_;
		#pragma warning disable 0169
		static Delegate GetStopRangingBeacons_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_stopRangingBeacons_Lorg_altbeacon_beacon_Region_ == null)
				cb_stopRangingBeacons_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StopRangingBeacons_Lorg_altbeacon_beacon_Region_);
			return cb_stopRangingBeacons_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Maps the borrowed region and forwards it to the virtual method.
		/// </summary>
		static void n_StopRangingBeacons_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Region region = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer);
			__this.StopRangingBeacons (region);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='stopRangingBeacons' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("stopRangingBeacons", "(Lorg/altbeacon/beacon/Region;)V", "GetStopRangingBeacons_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StopRangingBeacons (global::AltBeaconOrg.BoundBeacon.Region region)
		{
			// One Region argument and no result.
			const string __id = "stopRangingBeacons.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region is passed as Java null.
				__args [0] = new JniArgumentValue ((region == null) ? IntPtr.Zero : region.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the region alive until the call returns.
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of syncSettingsToService.
		/// </summary>
		static Delegate cb_syncSettingsToService;
		#pragma warning disable 0169
		static Delegate GetSyncSettingsToServiceHandler ()
		{
			if (cb_syncSettingsToService == null)
				cb_syncSettingsToService = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SyncSettingsToService);
			return cb_syncSettingsToService;
		}

		/// <summary>
		/// Calls the protected virtual method so a subclass override runs when Java invokes it.
		/// </summary>
		static void n_SyncSettingsToService (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SyncSettingsToService ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='syncSettingsToService' and count(parameter)=0]"
		[Register ("syncSettingsToService", "()V", "GetSyncSettingsToServiceHandler")]
		protected virtual unsafe void SyncSettingsToService ()
		{
			// Protected wrapper of an argument-free void Java method; only subclasses can call or
			// override it from C#.
			const string __id = "syncSettingsToService.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of unbindInternal.
		/// </summary>
		static Delegate cb_unbindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_;
		#pragma warning disable 0169
		static Delegate GetUnbindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_Handler ()
		{
			if (cb_unbindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_ == null)
				cb_unbindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnbindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_);
			return cb_unbindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_;
		}

		/// <summary>
		/// The consumer handle is borrowed and mapped to its IInternalBeaconConsumer peer.
		/// </summary>
		static void n_UnbindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_consumer)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.IInternalBeaconConsumer consumer = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IInternalBeaconConsumer> (native_consumer, JniHandleOwnership.DoNotTransfer);
			__this.UnbindInternal (consumer);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='unbindInternal' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.InternalBeaconConsumer']]"
		[Register ("unbindInternal", "(Lorg/altbeacon/beacon/InternalBeaconConsumer;)V", "GetUnbindInternal_Lorg_altbeacon_beacon_InternalBeaconConsumer_Handler")]
		public virtual unsafe void UnbindInternal (global::AltBeaconOrg.BoundBeacon.IInternalBeaconConsumer consumer)
		{
			// One InternalBeaconConsumer argument and no result; BindInternal above takes the same
			// type.
			const string __id = "unbindInternal.(Lorg/altbeacon/beacon/InternalBeaconConsumer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A non-null consumer must derive from Java.Lang.Object or the cast throws.
				__args [0] = new JniArgumentValue ((consumer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) consumer).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the consumer alive until the call returns.
				GC.KeepAlive (consumer);
			}
		}

		/// <summary>
		/// Cache for the delegate behind Java calls of updateScanPeriods.
		/// </summary>
		static Delegate cb_updateScanPeriods;
		#pragma warning disable 0169
		static Delegate GetUpdateScanPeriodsHandler ()
		{
			if (cb_updateScanPeriods == null)
				cb_updateScanPeriods = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UpdateScanPeriods);
			return cb_updateScanPeriods;
		}

		/// <summary>
		/// No arguments; forwards to the virtual method.
		/// </summary>
		static void n_UpdateScanPeriods (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateScanPeriods ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='updateScanPeriods' and count(parameter)=0]"
		[Register ("updateScanPeriods", "()V", "GetUpdateScanPeriodsHandler")]
		public virtual unsafe void UpdateScanPeriods ()
		{
			// ()V: no parameters and no result.
			const string __id = "updateScanPeriods.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Shared member table for BeaconManager, keyed by the JNI class name
		/// org/altbeacon/beacon/BeaconManager; it resolves and caches field and method IDs from the
		/// key strings used throughout. As a static readonly field it is set during type
		/// initialization, before any member above can use it, and the other static fields here
		/// have no initializers, so their order does not matter.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/BeaconManager", typeof (BeaconManager));

		// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ServiceNotDeclaredException']"
		[global::Android.Runtime.Register ("org/altbeacon/beacon/BeaconManager$ServiceNotDeclaredException", DoNotGenerateAcw=true)]
		public class ServiceNotDeclaredException : global::Java.Lang.RuntimeException {

			/// <summary>
			/// Inside this nested class, _members refers to the nested class's own table, declared
			/// at its end, so this handle is the BeaconManager$ServiceNotDeclaredException class,
			/// not the outer one.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns the nested table, so the RuntimeException base works against the inner
				// Java class.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Marks the Java class this exception wrapper was bound to, for the same dispatch
				// comparison as in the outer class.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// The managed type given to the nested table,
				// typeof(BeaconManager.ServiceNotDeclaredException).
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Activation constructor used to wrap an existing Java exception object, such as one
			/// thrown from Java and surfaced to managed code.
			/// </summary>
			protected ServiceNotDeclaredException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ServiceNotDeclaredException']/constructor[@name='BeaconManager.ServiceNotDeclaredException' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconManager']]"
			[Register (".ctor", "(Lorg/altbeacon/beacon/BeaconManager;)V", "")]
			public unsafe ServiceNotDeclaredException (global::AltBeaconOrg.BoundBeacon.BeaconManager __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The constructor key is just the JNI signature;
				// (Lorg/altbeacon/beacon/BeaconManager;)V reflects that a Java inner class
				// constructor receives its enclosing instance, which is why __self is required.
				const string __id = "(Lorg/altbeacon/beacon/BeaconManager;)V";
			
				// Skips creation when a Java object is already attached, as in the outer class
				// constructor.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// __self is the enclosing BeaconManager; a null one is passed as Java null.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					// Allocates the Java exception for the runtime type; SetHandle then registers
					// the peer before FinishCreateInstance runs the Java constructor.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps the enclosing manager alive through both creation calls.
					GC.KeepAlive (__self);
				}
			}

			/// <summary>
			/// Member table for the Java inner class; the $ in the name is how the JVM names a
			/// nested class, and it must match the Register attribute on the class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/BeaconManager$ServiceNotDeclaredException", typeof (global::AltBeaconOrg.BoundBeacon.BeaconManager.ServiceNotDeclaredException));
		}
	}
}
