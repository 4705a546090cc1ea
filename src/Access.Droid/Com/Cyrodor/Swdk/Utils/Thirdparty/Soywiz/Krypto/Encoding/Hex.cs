/*
 * Exposes a Java singleton through JNI: callers read Instance, then invoke its instance methods.
 * Each method marshals its arguments into JNI values, makes a nonvirtual call on that Java object
 * and converts the result back. Strings are copied into new Java strings and byte arrays into new
 * Java arrays, and their local references are freed in finally blocks. Arrays are also copied back
 * into the caller's array after the call, so writes on the Java side reach managed code.
 * Appendable and callback arguments pass their existing Java handle and are kept alive until the
 * call ends.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/Hex", DoNotGenerateAcw=true)]
	public sealed class Hex : global::Java.Lang.Object {

		/// <summary>
		/// Reads the Java static INSTANCE field on every access and wraps the returned local
		/// reference. The only constructor is internal, so this is the public way to get an object
		/// for the methods below.
		/// </summary>
		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding.Hex Instance {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding.Hex> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/Hex;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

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
		internal Hex (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the Java class name to this type; every field read and method call in this class
		/// goes through it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/Hex", typeof (Hex));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='appendHexByte' and count(parameter)=2 and parameter[1][@type='java.lang.Appendable'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("appendHexByte", "(Ljava/lang/Appendable;I)V", "")]
		public unsafe void AppendHexByte (global::Java.Lang.IAppendable? appender, int value)
		{
			// A null appender becomes a Java null; any other must derive from Java.Lang.Object,
			// since it is cast to reach its handle. value crosses as a full 32-bit int, and any
			// range limit lies with the Java method.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (appender is null ? IntPtr.Zero : ((global::Java.Lang.Object) appender).Handle);
				__args [1] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("appendHexByte.(Ljava/lang/Appendable;I)V", this, __args);
			} finally {
				GC.KeepAlive (appender);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='decode' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("decode", "(Ljava/lang/String;[B)[B", "")]
		public unsafe byte[]? Decode (string str, byte[]? @out)
		{
			// Both inputs are copied into fresh Java objects: str into a Java string, @out into a
			// new Java byte array.
			IntPtr native_str = JNIEnv.NewString (str);
			IntPtr native_out = JNIEnv.NewArray (@out);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_str);
				__args [1] = new JniArgumentValue (native_out);
				// The key "decode.(Ljava/lang/String;[B)[B" is the method name, a dot, then the
				// JNI signature: a String and a byte[] in, a byte[] out. The returned local
				// reference is taken over and converted into a managed byte[].
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("decode.(Ljava/lang/String;[B)[B", this, __args);
				return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				JNIEnv.DeleteLocalRef (native_str);
				// Anything Java wrote into its copy reaches the caller only through this
				// copy-back. Because it sits in finally, it also runs when the call throws. With a
				// null @out nothing is copied or deleted.
				if (@out is not null) {
					JNIEnv.CopyArray (native_out, @out);
					JNIEnv.DeleteLocalRef (native_out);
				}
				GC.KeepAlive (@out);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='decode' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='kotlin.jvm.functions.Function2<? super byte[], ? super java.lang.Integer, kotlin.Unit>']]"
		[global::Android.Runtime.Register ("decode", "(Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void Decode (string str, global::Kotlin.Jvm.Functions.IFunction2? @out)
		{
			// Unlike the array overload, @out here is an object passed by its existing handle
			// rather than copied. It is kept alive until the call returns, while Java holds that
			// handle.
			IntPtr native_str = JNIEnv.NewString (str);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_str);
				__args [1] = new JniArgumentValue (@out is null ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("decode.(Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_str);
				GC.KeepAlive (@out);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='decodeChar' and count(parameter)=1 and parameter[1][@type='char']]"
		[global::Android.Runtime.Register ("decodeChar", "(C)I", "")]
		public unsafe int DecodeChar (char c)
		{
			// c crosses as a 16-bit JNI char and the Java int result is returned as is; no mapping
			// happens on the managed side.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (c);
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("decodeChar.(C)I", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='decodeHexDigit' and count(parameter)=1 and parameter[1][@type='char']]"
		[global::Android.Runtime.Register ("decodeHexDigit", "(C)I", "")]
		public unsafe int DecodeHexDigit (char c)
		{
			// Same marshaling as DecodeChar; the method name in the key alone decides which Java
			// method runs.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (c);
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("decodeHexDigit.(C)I", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='encode' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("encode", "([B)Ljava/lang/String;", "")]
		public unsafe string? Encode (byte[]? src)
		{
			// src is copied into a new Java array, and the Java String result is converted to a
			// managed string, its local reference released by the transfer.
			IntPtr native_src = JNIEnv.NewArray (src);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_src);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("encode.([B)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies Java-side changes back into src before the array is freed, because the
				// Java method only ever saw a copy.
				if (src is not null) {
					JNIEnv.CopyArray (native_src, src);
					JNIEnv.DeleteLocalRef (native_src);
				}
				GC.KeepAlive (src);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='encode' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.Appendable']]"
		[global::Android.Runtime.Register ("encode", "([BLjava/lang/Appendable;)V", "")]
		public unsafe void Encode (byte[]? src, global::Java.Lang.IAppendable dst)
		{
			// Same array handling as the single-argument Encode, but the Java method receives dst
			// instead of returning a value. dst must derive from Java.Lang.Object because it is
			// cast, and a null dst passes a Java null.
			IntPtr native_src = JNIEnv.NewArray (src);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_src);
				__args [1] = new JniArgumentValue (dst is null ? IntPtr.Zero : ((global::Java.Lang.Object) dst).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("encode.([BLjava/lang/Appendable;)V", this, __args);
			} finally {
				if (src is not null) {
					JNIEnv.CopyArray (native_src, src);
					JNIEnv.DeleteLocalRef (native_src);
				}
				// Both src and dst stay reachable until the JNI call has returned.
				GC.KeepAlive (src);
				GC.KeepAlive (dst);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='encodeCharLower' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("encodeCharLower", "(I)C", "")]
		public unsafe char EncodeCharLower (int v)
		{
			// v is an int and the result a 16-bit char; which values give a meaningful char is
			// decided by the Java method.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (v);
			return _members.InstanceMethods.InvokeNonvirtualCharMethod ("encodeCharLower.(I)C", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='encodeCharUpper' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("encodeCharUpper", "(I)C", "")]
		public unsafe char EncodeCharUpper (int v)
		{
			// Differs from EncodeCharLower only in the Java method its key names.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (v);
			return _members.InstanceMethods.InvokeNonvirtualCharMethod ("encodeCharUpper.(I)C", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='encodeLower' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("encodeLower", "([B)Ljava/lang/String;", "")]
		public unsafe string? EncodeLower (byte[]? src)
		{
			// Marshals exactly like Encode(byte[]); only the method name in the key differs.
			IntPtr native_src = JNIEnv.NewArray (src);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_src);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("encodeLower.([B)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (src is not null) {
					JNIEnv.CopyArray (native_src, src);
					JNIEnv.DeleteLocalRef (native_src);
				}
				GC.KeepAlive (src);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='encodeLower' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.Appendable']]"
		[global::Android.Runtime.Register ("encodeLower", "([BLjava/lang/Appendable;)V", "")]
		public unsafe void EncodeLower (byte[]? src, global::Java.Lang.IAppendable dst)
		{
			// Marshals exactly like Encode(byte[], IAppendable), targeting a different Java
			// method.
			IntPtr native_src = JNIEnv.NewArray (src);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_src);
				__args [1] = new JniArgumentValue (dst is null ? IntPtr.Zero : ((global::Java.Lang.Object) dst).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("encodeLower.([BLjava/lang/Appendable;)V", this, __args);
			} finally {
				if (src is not null) {
					JNIEnv.CopyArray (native_src, src);
					JNIEnv.DeleteLocalRef (native_src);
				}
				GC.KeepAlive (src);
				GC.KeepAlive (dst);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='encodeUpper' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("encodeUpper", "([B)Ljava/lang/String;", "")]
		public unsafe string? EncodeUpper (byte[]? src)
		{
			// Same marshaling as EncodeLower(byte[]), bound to its own Java method.
			IntPtr native_src = JNIEnv.NewArray (src);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_src);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("encodeUpper.([B)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (src is not null) {
					JNIEnv.CopyArray (native_src, src);
					JNIEnv.DeleteLocalRef (native_src);
				}
				GC.KeepAlive (src);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='encodeUpper' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.Appendable']]"
		[global::Android.Runtime.Register ("encodeUpper", "([BLjava/lang/Appendable;)V", "")]
		public unsafe void EncodeUpper (byte[]? src, global::Java.Lang.IAppendable dst)
		{
			// Same marshaling as EncodeLower(byte[], IAppendable), bound to its own Java method.
			IntPtr native_src = JNIEnv.NewArray (src);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_src);
				__args [1] = new JniArgumentValue (dst is null ? IntPtr.Zero : ((global::Java.Lang.Object) dst).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("encodeUpper.([BLjava/lang/Appendable;)V", this, __args);
			} finally {
				if (src is not null) {
					JNIEnv.CopyArray (native_src, src);
					JNIEnv.DeleteLocalRef (native_src);
				}
				GC.KeepAlive (src);
				GC.KeepAlive (dst);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='invoke' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("invoke", "([B)Ljava/lang/String;", "")]
		public unsafe string Invoke (byte[] v)
		{
			// The two Invoke overloads are told apart only by their JNI signatures: this one sends
			// a byte[] and gets a String. The ! silences the nullability warning only; nothing is
			// checked at runtime.
			IntPtr native_v = JNIEnv.NewArray (v);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_v);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("invoke.([B)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (v is not null) {
					JNIEnv.CopyArray (native_v, v);
					JNIEnv.DeleteLocalRef (native_v);
				}
				GC.KeepAlive (v);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='invoke' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("invoke", "(Ljava/lang/String;)[B", "")]
		public unsafe byte[] Invoke (string v)
		{
			// The reverse signature: a String in, a byte[] out. v becomes a new Java string, so
			// unlike the array overloads nothing is copied back or kept alive; only the local
			// reference is freed.
			IntPtr native_v = JNIEnv.NewString (v);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_v);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("invoke.(Ljava/lang/String;)[B", this, __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte))!;
			} finally {
				JNIEnv.DeleteLocalRef (native_v);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Hex']/method[@name='isHexDigit' and count(parameter)=1 and parameter[1][@type='char']]"
		[global::Android.Runtime.Register ("isHexDigit", "(C)Z", "")]
		public unsafe bool IsHexDigit (char c)
		{
			// The Java boolean result converts directly to bool.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (c);
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("isHexDigit.(C)Z", this, __args);
		}

	}
}
