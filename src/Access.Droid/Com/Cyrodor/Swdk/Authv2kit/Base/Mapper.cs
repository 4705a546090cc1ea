/*
 * Gives managed code a single Java mapper object whose four Map overloads each take one entity
 * type and return another. Callers get the object through Instance, which reads the Java static
 * field INSTANCE, and then call an overload. Each overload packs its one argument into a JNI
 * argument slot, calls the Java map method with that exact signature and wraps the returned Java
 * object as a managed peer. The only state is the static _members table, which every call shares.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Base {
	/// <java-name>
	/// com/cyrodor/swdk/authv2kit/base/Mapper
	/// </java-name>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/base/Mapper", DoNotGenerateAcw=true)]
	public sealed class Mapper : global::Java.Lang.Object {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.base']/class[@name='Mapper']/field[@name='INSTANCE']"
		[Register ("INSTANCE")]
		public static global::Com.Cyrodor.Swdk.Authv2kit.Base.Mapper Instance {
			get {
				// The Java static field is read again on every access rather than cached here.
				// TransferLocalRef hands the local reference from the field read over to
				// GetObject, so nothing here deletes it.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Base.Mapper> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/cyrodor/swdk/authv2kit/base/Mapper;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Keyed by the JNI class name and the managed type. Every field read and method lookup in
		/// this class goes through this table, so the class-name string must match the Java class
		/// exactly or lookups fail at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/base/Mapper", typeof (Mapper));

		/// <summary>
		/// Raw JNI class handle taken from _members; it is the same value ThresholdClass returns.
		/// </summary>
		internal static new IntPtr class_ref {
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
			// Together with ThresholdType, tells the Java.Lang.Object base which Java class and
			// managed type this wrapper stands for.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object handle that already exists. There is no public constructor, so
		/// managed instances only come from wrapping objects the Java side holds, such as the one
		/// behind Instance.
		/// </summary>
		internal Mapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.base']/class[@name='Mapper']/method[@name='map' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.adapter.BleResponseContext']]"
		[Register ("map", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/BleResponseContext;)Lcom/cyrodor/swdk/authv2kit/wrapper/entities/BleResponseContextV2;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.BleResponseContextV2 Map (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.BleResponseContext _this_map)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is passed as IntPtr.Zero, so the Java method receives null, and
				// the outcome is decided on the Java side.
				__args [0] = new JniArgumentValue (_this_map == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this_map).Handle);
				// The name plus JNI signature selects this one overload among the four map
				// methods. The nonvirtual call runs Mapper's own implementation.
				var __rm = JniPeerMembers.InstanceMethods.InvokeNonvirtualObjectMethod ("map.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/BleResponseContext;)Lcom/cyrodor/swdk/authv2kit/wrapper/entities/BleResponseContextV2;", this, __args);
				// The local reference returned by JNI is transferred to the managed wrapper that
				// GetObject returns.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.BleResponseContextV2> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument's managed peer reachable until the Java call has returned, so
				// finalization cannot release its Java reference while the handle is still in use.
				GC.KeepAlive (_this_map);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.base']/class[@name='Mapper']/method[@name='map' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.converted.ErrorDetailV2']]"
		[Register ("map", "(Lcom/cyrodor/swdk/auth/v2/entities/converted/ErrorDetailV2;)Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2 Map (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.ErrorDetailV2 _this_map)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Unlike the other overloads, this one casts the argument to Java.Lang.Throwable
				// to read its handle, so this ErrorDetailV2 type is part of the Throwable
				// hierarchy.
				__args [0] = new JniArgumentValue (_this_map == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) _this_map).Handle);
				var __rm = JniPeerMembers.InstanceMethods.InvokeNonvirtualObjectMethod ("map.(Lcom/cyrodor/swdk/auth/v2/entities/converted/ErrorDetailV2;)Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (_this_map);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.base']/class[@name='Mapper']/method[@name='map' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.converted.KeyCreatorV2']]"
		[Register ("map", "(Lcom/cyrodor/swdk/auth/v2/entities/converted/KeyCreatorV2;)Lcom/cyrodor/swdk/authv2kit/wrapper/entities/KeyCreatorKit;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.KeyCreatorKit Map (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.KeyCreatorV2 _this_map)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (_this_map == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this_map).Handle);
				var __rm = JniPeerMembers.InstanceMethods.InvokeNonvirtualObjectMethod ("map.(Lcom/cyrodor/swdk/auth/v2/entities/converted/KeyCreatorV2;)Lcom/cyrodor/swdk/authv2kit/wrapper/entities/KeyCreatorKit;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.KeyCreatorKit> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (_this_map);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.base']/class[@name='Mapper']/method[@name='map' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.entities.AppletContextV2']]"
		[Register ("map", "(Lcom/cyrodor/swdk/authv2kit/wrapper/entities/AppletContextV2;)Lcom/cyrodor/swdk/auth/v2/internal/ble/helper/utils/AppletContext;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Helper.Utils.AppletContext Map (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.AppletContextV2 _this_map)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (_this_map == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this_map).Handle);
				// This overload runs in the other direction from the first three: it takes a
				// wrapper-side AppletContextV2 and returns the internal auth.v2 AppletContext.
				var __rm = JniPeerMembers.InstanceMethods.InvokeNonvirtualObjectMethod ("map.(Lcom/cyrodor/swdk/authv2kit/wrapper/entities/AppletContextV2;)Lcom/cyrodor/swdk/auth/v2/internal/ble/helper/utils/AppletContext;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Helper.Utils.AppletContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (_this_map);
			}
		}
	}
}
