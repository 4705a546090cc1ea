/*
 * Wraps a Java object of class com/cyrodor/secure/providers/MemoryInfoRawData that holds four
 * 64-bit values, so managed code can create one and read it back through JNI. Every member reaches
 * Java through the one static _members table. The public constructor allocates and initializes the
 * Java object, each property getter and ComponentN method calls one no-argument Java method
 * returning a Java long, and Copy asks the Java object for a new instance built from four fresh
 * values. No value is stored in managed fields, so each read crosses into Java and reflects what
 * the Java object holds at that moment.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Secure.Providers
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='MemoryInfoRawData']"
	[global::Android.Runtime.Register ("com/cyrodor/secure/providers/MemoryInfoRawData", DoNotGenerateAcw=true)]
	public sealed class MemoryInfoRawData : global::Java.Lang.Object {
		/// <summary>
		/// JNI handle of the Java class, taken from _members; being static, it is the same for
		/// every instance.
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
			// Gives the runtime this class's own member table, so constructor and method lookups
			// resolve against MemoryInfoRawData on the Java side.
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
		/// Wraps an existing Java reference instead of creating one; transfer says whether the
		/// wrapper takes over that reference. Java.Lang.Object.GetObject uses this (IntPtr,
		/// JniHandleOwnership) signature, for example when wrapping the result of Copy.
		/// </summary>
		internal MemoryInfoRawData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once when the type initializes, from the JNI class name and this managed type; the
		/// string must name the Java class exactly, or none of the lookups below can find their
		/// target.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/secure/providers/MemoryInfoRawData", typeof (MemoryInfoRawData));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='MemoryInfoRawData']/constructor[@name='MemoryInfoRawData' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='long']]"
		[global::Android.Runtime.Register (".ctor", "(JJJJ)V", "")]
		public unsafe MemoryInfoRawData (long p0, long p1, long p2, long p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Base construction passed IntPtr.Zero, so a non-zero handle here means a Java peer is
			// already attached; returning avoids creating a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// One stack slot per J in the "(JJJJ)V" signature; Java receives them by position, so
			// p0 must sit in slot 0 and so on.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			__args [3] = new JniArgumentValue (p3);
			// Yields a local reference to the newly allocated Java object; GetType tells the
			// runtime which managed type is being built.
			var __r = _members.InstanceMethods.StartCreateInstance ("(JJJJ)V", ((object) this).GetType (), __args);
			// The wrapper takes over that local reference as its handle before
			// FinishCreateInstance runs the Java constructor on this instance with the same four
			// values; reversing the order would leave the constructor call without a target.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(JJJJ)V", this, __args);
		}

		/// <summary>
		/// Calls getAvailableMemory on every read; the value comes back unchanged, so its unit is
		/// whatever the Java side uses.
		/// </summary>
		public unsafe long AvailableMemory {
			[global::Android.Runtime.Register ("getAvailableMemory", "()J", "")]
			get {
				const string __id = "getAvailableMemory.()J";

				// The key joins the Java method name and its JNI signature; ()J means no arguments
				// and a 64-bit result, which fits a C# long without conversion.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Calls getAvailableStorage on every read; nothing is cached on the managed side.
		/// </summary>
		public unsafe long AvailableStorage {
			[global::Android.Runtime.Register ("getAvailableStorage", "()J", "")]
			get {
				const string __id = "getAvailableStorage.()J";

				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Calls getTotalMemory on every read and returns the Java long as is.
		/// </summary>
		public unsafe long TotalMemory {
			[global::Android.Runtime.Register ("getTotalMemory", "()J", "")]
			get {
				const string __id = "getTotalMemory.()J";

				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Calls getTotalStorage on every read and returns the Java long as is.
		/// </summary>
		public unsafe long TotalStorage {
			[global::Android.Runtime.Register ("getTotalStorage", "()J", "")]
			get {
				const string __id = "getTotalStorage.()J";

				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='MemoryInfoRawData']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()J", "")]
		public unsafe long Component1 ()
		{
			// Component1 to Component4 call Java component1 to component4; which stored value each
			// returns is decided by the Java class, not by this code.
			const string __id = "component1.()J";

			// A nonvirtual call runs this class's own Java method, the same route the property
			// getters take.
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='MemoryInfoRawData']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()J", "")]
		public unsafe long Component2 ()
		{
			const string __id = "component2.()J";

			var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='MemoryInfoRawData']/method[@name='component3' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component3", "()J", "")]
		public unsafe long Component3 ()
		{
			const string __id = "component3.()J";

			var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='MemoryInfoRawData']/method[@name='component4' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component4", "()J", "")]
		public unsafe long Component4 ()
		{
			// Component4 is the last; the Java constructor takes exactly four longs.
			const string __id = "component4.()J";

			var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='MemoryInfoRawData']/method[@name='copy' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='long']]"
		[global::Android.Runtime.Register ("copy", "(JJJJ)Lcom/cyrodor/secure/providers/MemoryInfoRawData;", "")]
		public unsafe global::Com.Cyrodor.Secure.Providers.MemoryInfoRawData Copy (long p0, long p1, long p2, long p3)
		{
			// Builds a new instance from the four arguments; the current object's values are not
			// read here, so all four must be passed even to change one.
			const string __id = "copy.(JJJJ)Lcom/cyrodor/secure/providers/MemoryInfoRawData;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				// The Java copy method runs on this instance and returns a local reference to the
				// new object.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetObject wraps that reference and takes ownership through TransferLocalRef; the
				// trailing ! only silences the nullable warning and performs no check.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Secure.Providers.MemoryInfoRawData> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

	}
}
