/*
 * Exposes a Java bean class to C# as a managed peer, where each property getter and setter
 * forwards to a matching Java getX or setX method through JNI. Because of this, the values live in
 * the Java object and are not stored in C# fields. A single static _members table is built from
 * the Java class name and shared by all instances, and it resolves every method from a
 * "name.signature" key string. String values cross the boundary as Java strings: setters create a
 * local reference, pass it and delete it, while getters take over the returned local reference and
 * convert it. Boolean, int and double properties pass primitive values directly with no reference
 * cleanup, and instances come either from the public constructor, which creates the Java object,
 * or from the internal handle constructor, which wraps one that already exists.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Secure.Beans {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.secure.beans']/class[@name='DeviceInfo']"
	[global::Android.Runtime.Register ("com/cyrodor/secure/beans/DeviceInfo", DoNotGenerateAcw=true)]
	public sealed class DeviceInfo : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI class handle read from the shared peer-members table; the new modifier hides the
		/// inherited member of the same name, so code in this assembly gets this Java class rather
		/// than the base one. The handle belongs to _members and callers must not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer tells the base
		/// class whether it takes over javaReference or must leave it with the caller. No Java
		/// constructor runs on this path, so the Java object's state is whatever it already holds.
		/// </summary>
		internal DeviceInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// One table per type, shared by every instance, which caches the Java class and resolves
		/// each method from the "name.signature" keys used below. The class name here must match
		/// the slash-separated JNI name in the Register attribute above; if the two drift apart,
		/// method lookups fail at run time rather than at build time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/secure/beans/DeviceInfo", typeof (DeviceInfo));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base class the same table, so the JNI calls it makes for this object
			// resolve against this Java class and not a more general one.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Same handle that class_ref returns; the base class pairs it with ThresholdType to
			// decide which Java class its calls are bound to.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type paired with ThresholdClass; since the class is sealed, this is
			// DeviceInfo for every instance.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds this constructor to the Java no-argument constructor, whose JNI signature is ()V.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe DeviceInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given a zero handle with DoNotTransfer, so normally no Java
			// object exists yet. If Handle is nonzero anyway, a peer is already attached to this
			// instance, and creating a second Java object would leave one of them unused, so the
			// body returns early.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// First half of a two-step creation: runs the Java constructor named by "()V" and
				// returns a local reference to the new object. GetType() is passed so the runtime
				// can check that the managed type matches the Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Attaches the new object to this wrapper; TransferLocalRef hands over the local
				// reference, so it is neither leaked nor left dangling after this frame. This step
				// must come before FinishCreateInstance, which operates on this instance's handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes creation using the same signature string as the first step. A
				// different signature here would not match the constructor started above.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Every String property below has this same shape: getter and setter each make exactly one
		/// JNI call and nothing is cached in C#, so every read crosses into Java and sees the Java
		/// object's current value.
		/// </summary>
		public unsafe string AbiType {
			// The Register attribute binds this accessor to getAbiType with signature
			// ()Ljava/lang/String;. It must agree with the key string inside, or the attribute and
			// the call will describe different methods.
			[Register ("getAbiType", "()Ljava/lang/String;", "")]
			get {
				// A non-virtual call invokes the method as declared on this Java class. The
				// argument pointer is null because the signature takes no parameters, and the
				// result is a local reference to a Java string.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAbiType.()Ljava/lang/String;", this, null);
				// Converts the Java string into a .NET string, and TransferLocalRef releases the
				// local reference, so repeated reads do not fill the JNI local reference table.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAbiType", "(Ljava/lang/String;)V", "")]
			set {
				// Creates a Java string from value as a local reference; it is needed only for the
				// call below and is freed in the finally block.
				var native_value = JNIEnv.NewString (value);
				try {
					// One argument slot, matching the single String parameter in
					// (Ljava/lang/String;)V. Stack memory is enough because the Java call
					// completes before this method returns.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAbiType.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Runs even when the Java setter throws, so every assignment frees its
					// reference. Without it, many assignments inside one native frame would keep
					// adding local references until the JNI table overflowed.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The signature declares a Java String, so this flag is exposed as text and not as a bool.
		/// Callers must compare strings, because this wrapper does no boolean conversion.
		/// </summary>
		public unsafe string AccessibilityEnabled {
			[Register ("getAccessibilityEnabled", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAccessibilityEnabled.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAccessibilityEnabled", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAccessibilityEnabled.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Another String-typed flag: whatever text the Java side returns reaches C# as-is, with no
		/// parsing or trimming in this wrapper.
		/// </summary>
		public unsafe string AdbEnabled {
			[Register ("getAdbEnabled", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAdbEnabled.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAdbEnabled", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAdbEnabled.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String-typed like AdbEnabled, so an assignment followed by a read makes two JNI calls
		/// and two string conversions rather than returning a stored value.
		/// </summary>
		public unsafe string AllowMockLocation {
			[Register ("getAllowMockLocation", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAllowMockLocation.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAllowMockLocation", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAllowMockLocation.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The setter passes value to setAndroidId and keeps nothing on the C# side, so the getter
		/// reports only what the Java getter returns.
		/// </summary>
		public unsafe string AndroidId {
			[Register ("getAndroidId", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAndroidId.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAndroidId", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAndroidId.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Version arrives as text, not as a number; ordering two versions means parsing them after
		/// the read, since a string comparison such as "9" versus "10" gives the wrong order.
		/// </summary>
		public unsafe string AndroidVersion {
			[Register ("getAndroidVersion", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAndroidVersion.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAndroidVersion", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAndroidVersion.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The whole list travels as one String, converted in full on every access in either
		/// direction. A caller that needs it several times should read it once into a local
		/// variable instead of calling the getter in a loop.
		/// </summary>
		public unsafe string AppList {
			[Register ("getAppList", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAppList.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAppList", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAppList.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A quantity carried as a String; its units and format come from the Java side, and no
		/// numeric conversion happens here.
		/// </summary>
		public unsafe string AvailableMemory {
			[Register ("getAvailableMemory", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAvailableMemory.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAvailableMemory", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAvailableMemory.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same string marshalling as AvailableMemory; the two values are read in separate JNI
		/// calls, so they are not fetched together atomically.
		/// </summary>
		public unsafe string AvailableStorage {
			[Register ("getAvailableStorage", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAvailableStorage.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAvailableStorage", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAvailableStorage.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Status text as a String, and unlike the bool properties it can hold any text the Java
		/// setter accepted.
		/// </summary>
		public unsafe string BatteryHealthStatus {
			[Register ("getBatteryHealthStatus", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getBatteryHealthStatus.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setBatteryHealthStatus", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setBatteryHealthStatus.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A level carried as text; turning it into a number, such as parsing "80", is up to the
		/// caller.
		/// </summary>
		public unsafe string BatteryLevel {
			[Register ("getBatteryLevel", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getBatteryLevel.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setBatteryLevel", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setBatteryLevel.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Separate from BatteryHealthStatus, with its own Java getter and setter pair; changing
		/// one does not touch the other on this side.
		/// </summary>
		public unsafe string BatteryStatus {
			[Register ("getBatteryStatus", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getBatteryStatus.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setBatteryStatus", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setBatteryStatus.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Temperature as a String, passed unchanged in both directions.
		/// </summary>
		public unsafe string BatteryTemp {
			[Register ("getBatteryTemp", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getBatteryTemp.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setBatteryTemp", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setBatteryTemp.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Capacity as a String, marshalled like the other battery values.
		/// </summary>
		public unsafe string BatteryTotalCapacity {
			[Register ("getBatteryTotalCapacity", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getBatteryTotalCapacity.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setBatteryTotalCapacity", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setBatteryTotalCapacity.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value with one JNI call per access, following the AbiType pattern.
		/// </summary>
		public unsafe string Brand {
			[Register ("getBrand", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getBrand.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setBrand", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setBrand.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe string CoresCount {
			[Register ("getCoresCount", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCoresCount.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setCoresCount", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCoresCount.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Read and written as text through getCountry and setCountry, following the AbiType
		/// pattern.
		/// </summary>
		public unsafe string Country {
			[Register ("getCountry", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCountry.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setCountry", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCountry.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value, held separately from CpuProcessor and from Hardware, each with its own
		/// Java accessor pair.
		/// </summary>
		public unsafe string CpuHardware {
			[Register ("getCpuHardware", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCpuHardware.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setCpuHardware", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCpuHardware.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value; each read makes a fresh JNI call.
		/// </summary>
		public unsafe string CpuProcessor {
			[Register ("getCpuProcessor", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCpuProcessor.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setCpuProcessor", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCpuProcessor.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String-typed flag, like AdbEnabled, so it is compared as text.
		/// </summary>
		public unsafe string DataRoaming {
			[Register ("getDataRoaming", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDataRoaming.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setDataRoaming", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDataRoaming.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe int Debug {
			[Register ("getDebug", "()I", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getDebug.()I", this, null);
			}

			[Register ("setDebug", "(I)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Unlike the string setters there is no try/finally, because a primitive argument
				// creates no JNI reference that needs deleting.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDebug.(I)V", this, __args);
			}
		}

		/// <summary>
		/// String value, with the local reference handling described at AbiType.
		/// </summary>
		public unsafe string DefaultInputMethod {
			[Register ("getDefaultInputMethod", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDefaultInputMethod.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setDefaultInputMethod", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDefaultInputMethod.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Another String-typed flag, distinct from AdbEnabled, which has its own Java accessors.
		/// </summary>
		public unsafe string DevelopmentSettingEnabled {
			[Register ("getDevelopmentSettingEnabled", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDevelopmentSettingEnabled.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setDevelopmentSettingEnabled", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDevelopmentSettingEnabled.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value; it has no link to any display object, only to the Java getter and setter
		/// named in the Register attributes.
		/// </summary>
		public unsafe string Display {
			[Register ("getDisplay", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDisplay.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setDisplay", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDisplay.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The first bool property: the Z in ()Z is a Java boolean that maps straight to a C# bool,
		/// unlike the String-typed flags such as AdbEnabled.
		/// </summary>
		public unsafe bool Emulator {
			[Register ("getEmulator", "()Z", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getEmulator.()Z", this, null);
			}

			[Register ("setEmulator", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool overload encodes value as a JNI boolean to match (Z)V; no reference is
				// created, so nothing needs to be freed.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setEmulator.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// Path text passed unchanged in both directions; this wrapper does not check it or touch
		/// the file system.
		/// </summary>
		public unsafe string FilesAbsolutePath {
			[Register ("getFilesAbsolutePath", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getFilesAbsolutePath.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setFilesAbsolutePath", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setFilesAbsolutePath.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value, read and written through getFingerprint and setFingerprint.
		/// </summary>
		public unsafe string Fingerprint {
			[Register ("getFingerprint", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getFingerprint.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setFingerprint", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setFingerprint.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Identifier stored on the Java object as a String, using the same marshalling as
		/// AndroidId.
		/// </summary>
		public unsafe string GoogleAdId {
			[Register ("getGoogleAdId", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getGoogleAdId.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setGoogleAdId", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setGoogleAdId.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value, used exactly as named by its Java accessors getGsfId and setGsfId.
		/// </summary>
		public unsafe string GsfId {
			[Register ("getGsfId", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getGsfId.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setGsfId", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setGsfId.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value, separate from CpuHardware.
		/// </summary>
		public unsafe string Hardware {
			[Register ("getHardware", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getHardware.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setHardware", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setHardware.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A bool property, following the same primitive path as Emulator.
		/// </summary>
		public unsafe bool HarmonyOS {
			[Register ("getHarmonyOS", "()Z", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getHarmonyOS.()Z", this, null);
			}

			[Register ("setHarmonyOS", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setHarmonyOS.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// Declared as String, not boolean, so unlike Magisk, Root and Xposed it goes through
		/// string conversion and local reference cleanup.
		/// </summary>
		public unsafe string Hook {
			[Register ("getHook", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getHook.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setHook", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setHook.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value, with one JNI call per read or write.
		/// </summary>
		public unsafe string Host {
			[Register ("getHost", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getHost.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setHost", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setHost.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Proxy text carried as a String; an empty or missing value is whatever the Java getter
		/// returns, with no substitution here.
		/// </summary>
		public unsafe string HttpProxy {
			[Register ("getHttpProxy", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getHttpProxy.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setHttpProxy", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setHttpProxy.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Version text carried as a String.
		/// </summary>
		public unsafe string KernelVersion {
			[Register ("getKernelVersion", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getKernelVersion.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setKernelVersion", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setKernelVersion.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value, independent of Country, with its own Java accessor pair.
		/// </summary>
		public unsafe string Language {
			[Register ("getLanguage", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getLanguage.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setLanguage", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setLanguage.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A bool property; the getter returns the JNI boolean converted to a C# bool, with no
		/// allocation.
		/// </summary>
		public unsafe bool Magisk {
			[Register ("getMagisk", "()Z", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getMagisk.()Z", this, null);
			}

			[Register ("setMagisk", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setMagisk.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// String value following the AbiType pattern.
		/// </summary>
		public unsafe string Manufacturer {
			[Register ("getManufacturer", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getManufacturer.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setManufacturer", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setManufacturer.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Identifier carried as a String through getMediaDrmId and setMediaDrmId.
		/// </summary>
		public unsafe string MediaDrmId {
			[Register ("getMediaDrmId", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getMediaDrmId.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setMediaDrmId", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setMediaDrmId.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value, separate from Brand, Manufacturer and Product, each backed by its own Java
		/// method.
		/// </summary>
		public unsafe string Model {
			[Register ("getModel", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getModel.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setModel", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setModel.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Text read from the Java bean's getPackageName, not from any Android context.
		/// </summary>
		public unsafe string PackageName {
			[Register ("getPackageName", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPackageName.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setPackageName", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setPackageName.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value following the AbiType pattern.
		/// </summary>
		public unsafe string Product {
			[Register ("getProduct", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getProduct.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setProduct", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setProduct.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A bool property with the same primitive marshalling as Emulator.
		/// </summary>
		public unsafe bool Root {
			[Register ("getRoot", "()Z", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getRoot.()Z", this, null);
			}

			[Register ("setRoot", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setRoot.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// A level carried as text; unlike BatteryLevel it comes from its own Java accessor, so the
		/// two are never combined here.
		/// </summary>
		public unsafe string ScreenBrightness {
			[Register ("getScreenBrightness", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getScreenBrightness.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setScreenBrightness", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScreenBrightness.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The only double property: ()D and (D)V carry a 64-bit Java double, so fractional values
		/// survive the round trip, for example 6.5 written and then read back gives 6.5.
		/// </summary>
		public unsafe double ScreenInches {
			[Register ("getScreenInches", "()D", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualDoubleMethod ("getScreenInches.()D", this, null);
			}

			[Register ("setScreenInches", "(D)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double overload of JniArgumentValue matches the D in the signature; a value
				// of a different numeric type would select another overload and no longer fit it.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScreenInches.(D)V", this, __args);
			}
		}

		/// <summary>
		/// A timeout carried as a String rather than a number, so any unit conversion is up to the
		/// caller.
		/// </summary>
		public unsafe string ScreenOffTimeout {
			[Register ("getScreenOffTimeout", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getScreenOffTimeout.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setScreenOffTimeout", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScreenOffTimeout.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Resolution carried as a single String and not as separate width and height, so splitting
		/// it is up to the caller.
		/// </summary>
		public unsafe string ScreenResolution {
			[Register ("getScreenResolution", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getScreenResolution.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setScreenResolution", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScreenResolution.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Text, unlike Debug, which is an int; the two use different signatures and marshalling
		/// paths.
		/// </summary>
		public unsafe string SdkVersion {
			[Register ("getSdkVersion", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getSdkVersion.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setSdkVersion", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setSdkVersion.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Sensor details packed into one String and converted in full on every access.
		/// </summary>
		public unsafe string SensorsInfo {
			[Register ("getSensorsInfo", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getSensorsInfo.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setSensorsInfo", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setSensorsInfo.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A second list String, separate from AppList and backed by its own Java accessors.
		/// </summary>
		public unsafe string SystemAppList {
			[Register ("getSystemAppList", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getSystemAppList.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setSystemAppList", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setSystemAppList.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Time zone text passed through unchanged.
		/// </summary>
		public unsafe string Timezone {
			[Register ("getTimezone", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTimezone.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setTimezone", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setTimezone.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Paired with AvailableMemory, but read through its own getter, so the two values come
		/// from separate calls.
		/// </summary>
		public unsafe string TotalMemory {
			[Register ("getTotalMemory", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTotalMemory.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setTotalMemory", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setTotalMemory.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Paired with AvailableStorage, with the same string marshalling and separate calls.
		/// </summary>
		public unsafe string TotalStorage {
			[Register ("getTotalStorage", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTotalStorage.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setTotalStorage", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setTotalStorage.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Another String-typed flag, read and written as text like AccessibilityEnabled.
		/// </summary>
		public unsafe string TouchExplorationEnabled {
			[Register ("getTouchExplorationEnabled", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTouchExplorationEnabled.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setTouchExplorationEnabled", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setTouchExplorationEnabled.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String value, used exactly as named by its Java accessors getVbMetaDigest and
		/// setVbMetaDigest.
		/// </summary>
		public unsafe string VbMetaDigest {
			[Register ("getVbMetaDigest", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getVbMetaDigest.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setVbMetaDigest", "(Ljava/lang/String;)V", "")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setVbMetaDigest.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A bool property; the setter passes a JNI boolean and needs no cleanup.
		/// </summary>
		public unsafe bool Vpn {
			[Register ("getVpn", "()Z", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getVpn.()Z", this, null);
			}

			[Register ("setVpn", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setVpn.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// The last bool property, with the same primitive path as Root and Magisk: one JNI call
		/// per access and no references to free.
		/// </summary>
		public unsafe bool Xposed {
			[Register ("getXposed", "()Z", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getXposed.()Z", this, null);
			}

			[Register ("setXposed", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setXposed.(Z)V", this, __args);
			}
		}
	}
}
