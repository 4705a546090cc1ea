/*
 * Wraps a Java object of class com/cyrodor/secure/providers/RiskInfoRawData that holds eight Java
 * booleans, each exposed through a named property. All calls go through the shared static _members
 * table. The eight-argument constructor creates and initializes the Java object, each property
 * getter and each of Component1 through Component8 invokes one no-argument Java method returning a
 * boolean, and Copy asks Java for a fresh instance built from eight new flags. No flag is kept in
 * managed fields, so every read is a JNI call and reflects the Java object's current state.
 * Argument order is positional throughout: p0 to p7 carry no names, so swapping two of them still
 * compiles.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Secure.Providers
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']"
	[global::Android.Runtime.Register ("com/cyrodor/secure/providers/RiskInfoRawData", DoNotGenerateAcw=true)]
	public sealed class RiskInfoRawData : global::Java.Lang.Object {
		/// <summary>
		/// Static JNI class handle from _members, shared by every instance.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "Unavailable in all supported targets.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns this class's own table, so the runtime resolves the constructor and methods
			// below against RiskInfoRawData in Java.
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference without running any Java constructor;
		/// Java.Lang.Object.GetObject relies on this signature, including for the object Copy
		/// returns.
		/// </summary>
		internal RiskInfoRawData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once from the exact JNI class name; if the name did not match the Java class, no
		/// lookup in this type would find its target.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/secure/providers/RiskInfoRawData", typeof (RiskInfoRawData));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']/constructor[@name='RiskInfoRawData' and count(parameter)=8 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean'] and parameter[6][@type='boolean'] and parameter[7][@type='boolean'] and parameter[8][@type='boolean']]"
		[global::Android.Runtime.Register (".ctor", "(ZZZZZZZZ)V", "")]
		public unsafe RiskInfoRawData (bool p0, bool p1, bool p2, bool p3, bool p4, bool p5, bool p6, bool p7) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already present means a Java peer exists; returning prevents allocating
			// another Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Eight slots, one per Z in "(ZZZZZZZZ)V"; Java reads them by position, so __args[0]
			// must hold p0 through __args[7] holding p7.
			JniArgumentValue* __args = stackalloc JniArgumentValue [8];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			__args [3] = new JniArgumentValue (p3);
			__args [4] = new JniArgumentValue (p4);
			__args [5] = new JniArgumentValue (p5);
			__args [6] = new JniArgumentValue (p6);
			__args [7] = new JniArgumentValue (p7);
			// The signature string must match the one given to FinishCreateInstance, because both
			// refer to the same eight-boolean Java constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("(ZZZZZZZZ)V", ((object) this).GetType (), __args);
			// Ownership of the new object's local reference passes to this wrapper before the
			// constructor runs, so FinishCreateInstance can invoke it on this instance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(ZZZZZZZZ)V", this, __args);
		}

		/// <summary>
		/// Each read calls getDebug on the Java object; the result is not cached.
		/// </summary>
		public unsafe bool Debug {
			[global::Android.Runtime.Register ("getDebug", "()Z", "")]
			get {
				const string __id = "getDebug.()Z";

				// The key joins the Java method name and its JNI signature; ()Z means no arguments
				// and a boolean result.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Returns getEmulator's result as it stands at call time.
		/// </summary>
		public unsafe bool Emulator {
			[global::Android.Runtime.Register ("getEmulator", "()Z", "")]
			get {
				const string __id = "getEmulator.()Z";

				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Returns getHook's result, fetched fresh on each read.
		/// </summary>
		public unsafe bool Hook {
			[global::Android.Runtime.Register ("getHook", "()Z", "")]
			get {
				const string __id = "getHook.()Z";

				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Returns getMagisk's result, fetched fresh on each read.
		/// </summary>
		public unsafe bool Magisk {
			[global::Android.Runtime.Register ("getMagisk", "()Z", "")]
			get {
				const string __id = "getMagisk.()Z";

				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Returns getMultiple's result; this code does not combine it with any other flag.
		/// </summary>
		public unsafe bool Multiple {
			[global::Android.Runtime.Register ("getMultiple", "()Z", "")]
			get {
				const string __id = "getMultiple.()Z";

				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Returns getRoot's result, fetched fresh on each read.
		/// </summary>
		public unsafe bool Root {
			[global::Android.Runtime.Register ("getRoot", "()Z", "")]
			get {
				const string __id = "getRoot.()Z";

				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Returns getVpn's result, fetched fresh on each read.
		/// </summary>
		public unsafe bool Vpn {
			[global::Android.Runtime.Register ("getVpn", "()Z", "")]
			get {
				const string __id = "getVpn.()Z";

				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Returns getXposed's result; like every getter here, it is a separate JNI call.
		/// </summary>
		public unsafe bool Xposed {
			[global::Android.Runtime.Register ("getXposed", "()Z", "")]
			get {
				const string __id = "getXposed.()Z";

				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Z", "")]
		public unsafe bool Component1 ()
		{
			// Component1 to Component8 call the matching Java componentN methods with no
			// arguments; which flag each one yields is fixed by the Java class, not by this code.
			const string __id = "component1.()Z";

			// Nonvirtual invocation runs this class's own Java method, the same route the property
			// getters take.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()Z", "")]
		public unsafe bool Component2 ()
		{
			const string __id = "component2.()Z";

			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']/method[@name='component3' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component3", "()Z", "")]
		public unsafe bool Component3 ()
		{
			const string __id = "component3.()Z";

			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']/method[@name='component4' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component4", "()Z", "")]
		public unsafe bool Component4 ()
		{
			const string __id = "component4.()Z";

			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']/method[@name='component5' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component5", "()Z", "")]
		public unsafe bool Component5 ()
		{
			const string __id = "component5.()Z";

			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']/method[@name='component6' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component6", "()Z", "")]
		public unsafe bool Component6 ()
		{
			const string __id = "component6.()Z";

			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']/method[@name='component7' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component7", "()Z", "")]
		public unsafe bool Component7 ()
		{
			const string __id = "component7.()Z";

			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']/method[@name='component8' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component8", "()Z", "")]
		public unsafe bool Component8 ()
		{
			// Component8 is the last, matching the eight flags the Java constructor takes.
			const string __id = "component8.()Z";

			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='RiskInfoRawData']/method[@name='copy' and count(parameter)=8 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean'] and parameter[6][@type='boolean'] and parameter[7][@type='boolean'] and parameter[8][@type='boolean']]"
		[global::Android.Runtime.Register ("copy", "(ZZZZZZZZ)Lcom/cyrodor/secure/providers/RiskInfoRawData;", "")]
		public unsafe global::Com.Cyrodor.Secure.Providers.RiskInfoRawData Copy (bool p0, bool p1, bool p2, bool p3, bool p4, bool p5, bool p6, bool p7)
		{
			// Like the constructor, this takes all eight flags; nothing from the current object is
			// read on the managed side, so unchanged flags must be passed again.
			const string __id = "copy.(ZZZZZZZZ)Lcom/cyrodor/secure/providers/RiskInfoRawData;";
			try {
				// Same positional packing as the constructor: p0 in slot 0 through p7 in slot 7.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				__args [7] = new JniArgumentValue (p7);
				// The Java copy method runs on this instance and returns a local reference to the
				// new object.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetObject wraps that reference and takes it over through TransferLocalRef; the
				// trailing ! suppresses the nullable warning without any runtime check.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Secure.Providers.RiskInfoRawData> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

	}
}
