/*
 * Calls static methods of a Java class through JNI, so no instance is needed and none can be
 * created publicly. Each method marshals its argument into a JNI value, invokes the static method
 * picked by name plus JNI signature in _members, and converts the result. Byte arrays are copied
 * into new Java arrays and copied back afterwards, while strings and lists become Java local
 * references freed in finally. Some names appear twice, taking a byte[] or an int, or a string or
 * a List, and only the signature tells these overloads apart.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/HexKt", DoNotGenerateAcw=true)]
	public sealed class HexKt : global::Java.Lang.Object {

		/// <summary>
		/// JNI class handle taken from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The Java.Lang.Object base resolves this wrapper's members through this table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Tells the base which Java class and managed type this wrapper binds.
		/// </summary>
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
		/// Lets the runtime wrap an existing Java reference; transfer states whether this wrapper
		/// takes ownership of it.
		/// </summary>
		internal HexKt (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Every method here goes through StaticMethods of this table, so calls never need a Java
		/// object.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/HexKt", typeof (HexKt));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='appendHexByte' and count(parameter)=2 and parameter[1][@type='java.lang.Appendable'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("appendHexByte", "(Ljava/lang/Appendable;I)V", "")]
		public static unsafe void AppendHexByte (global::Java.Lang.IAppendable obj, int value)
		{
			// obj must derive from Java.Lang.Object because it is cast to reach its handle, and a
			// null obj passes a Java null. It is kept alive until the static call returns.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (obj is null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue (value);
				_members.StaticMethods.InvokeVoidMethod ("appendHexByte.(Ljava/lang/Appendable;I)V", __args);
			} finally {
				GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='fromHex' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("fromHex", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] FromHex (string obj)
		{
			// obj becomes a Java string local reference, freed in finally after the byte[] result
			// has been converted. The ! does not check for a null result.
			IntPtr native_obj = JNIEnv.NewString (obj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromHex.(Ljava/lang/String;)[B", __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte))!;
			} finally {
				JNIEnv.DeleteLocalRef (native_obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='getHex' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("getHex", "([B)Ljava/lang/String;", "")]
		public static unsafe string GetHex (byte[] obj)
		{
			// The key's signature "([B)Ljava/lang/String;" selects this byte[] overload; the int
			// overload below differs only there.
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getHex.([B)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Copies back any change Java made to its copy of the array, then frees that copy;
				// with a null obj neither step runs.
				if (obj is not null) {
					JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='getHex' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getHex", "(I)Ljava/lang/String;", "")]
		public static unsafe string GetHex (int obj)
		{
			// obj is a plain 32-bit int, so nothing needs freeing or keeping alive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (obj);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getHex.(I)Ljava/lang/String;", __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='getHexLower' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("getHexLower", "([B)Ljava/lang/String;", "")]
		public static unsafe string GetHexLower (byte[] obj)
		{
			// Marshals like GetHex(byte[]), bound to a different Java method.
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getHexLower.([B)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (obj is not null) {
					JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='getHexUpper' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("getHexUpper", "([B)Ljava/lang/String;", "")]
		public static unsafe string GetHexUpper (byte[] obj)
		{
			// Marshals like GetHex(byte[]), bound to a different Java method.
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getHexUpper.([B)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (obj is not null) {
					JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='getShex' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getShex", "(I)Ljava/lang/String;", "")]
		public static unsafe string GetShex (int obj)
		{
			// Same marshaling as GetHex(int); only the Java method differs.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (obj);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getShex.(I)Ljava/lang/String;", __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='getUnhex' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getUnhex", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] GetUnhex (string obj)
		{
			// Same marshaling as FromHex, bound to a separate Java method.
			IntPtr native_obj = JNIEnv.NewString (obj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getUnhex.(Ljava/lang/String;)[B", __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte))!;
			} finally {
				JNIEnv.DeleteLocalRef (native_obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='getUnhexIgnoreSpaces' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getUnhexIgnoreSpaces", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] GetUnhexIgnoreSpaces (string obj)
		{
			// This String overload and the List overload below share a name; the signature in each
			// key chooses between them.
			IntPtr native_obj = JNIEnv.NewString (obj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getUnhexIgnoreSpaces.(Ljava/lang/String;)[B", __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte))!;
			} finally {
				JNIEnv.DeleteLocalRef (native_obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='getUnhexIgnoreSpaces' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("getUnhexIgnoreSpaces", "(Ljava/util/List;)[B", "")]
		public static unsafe byte[] GetUnhexIgnoreSpaces (global::System.Collections.Generic.IList<string?>? obj)
		{
			// ToLocalJniHandle turns the managed list into a Java List local reference. That
			// reference is deleted in finally after the result array has been converted, and
			// entries may be null.
			IntPtr native_obj = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (obj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getUnhexIgnoreSpaces.(Ljava/util/List;)[B", __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte))!;
			} finally {
				JNIEnv.DeleteLocalRef (native_obj);
				GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='HexKt']/method[@name='isHexDigit' and count(parameter)=1 and parameter[1][@type='char']]"
		[global::Android.Runtime.Register ("isHexDigit", "(C)Z", "")]
		public static unsafe bool IsHexDigit (char obj)
		{
			// obj crosses as a 16-bit JNI char. The name and signature match Hex's IsHexDigit, but
			// this is a separate static Java method.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (obj);
			return _members.StaticMethods.InvokeBooleanMethod ("isHexDigit.(C)Z", __args);
		}

	}
}
