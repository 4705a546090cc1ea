/*
 * Makes the static methods of the Java class
 * com/cyrodor/swdk/desfire/internal/extensions/ByteExtKt callable from C#. The methods take byte
 * arrays, ints, strings, an int array or a boolean, and return ints, longs, strings, byte arrays
 * or a list of byte arrays. Each wrapper marshals its arguments into JNI values and calls the Java
 * method by the name and descriptor in its __id through the shared _members cache. It then turns
 * the result back into a managed value. Array arguments go to fresh Java arrays and are copied
 * back afterwards, so a C# array ends up holding whatever the Java method left in it. Wrappers
 * whose arguments are all ints create no references, so they have no finally block.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Java.Interop;
using System.Collections;
namespace Com.Cyrodor.Swdk.Desfire.Internal.Extensions {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']"
	[Register ("com/cyrodor/swdk/desfire/internal/extensions/ByteExtKt", DoNotGenerateAcw=true)]
	public sealed class ByteExtKt : Java.Lang.Object
	{
		/// <summary>
		/// Shared cache binding this type to the Java class by JNI name; it resolves the class and
		/// every method ID on first use from the __id keys below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/internal/extensions/ByteExtKt", typeof (ByteExtKt));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the cache.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Lets the Java.Lang.Object base resolve instance members against this class.
			get {
				return _members;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Java class handle the base class treats as this binding's own.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type the base class treats as this binding's own.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference, taking ownership as transfer
		/// says.
		/// </summary>
		internal ByteExtKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='bytesToInt' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bytesToInt", "([B)I", "")]
		public static unsafe int BytesToInt (byte[]? obj)
		{
			// Descriptor ([B)I: one byte[] in, a Java int out, which is returned unchanged as a C#
			// int.
			const string __id = "bytesToInt.([B)I";
			// A new Java array holding a copy of obj, or a zero handle when obj is null.
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				// The int comes back as a primitive, so there is no returned reference to release.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				// Copies the Java array back into obj in case the Java method changed it, then
				// frees the local reference; a null obj skips both steps.
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='bytesToLong' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bytesToLong", "([B)J", "")]
		public static unsafe long BytesToLong (byte[]? obj)
		{
			// J in the descriptor is the JNI code for a 64-bit long, which is why the call below
			// uses InvokeInt64Method.
			const string __id = "bytesToLong.([B)J";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeInt64Method (__id, __args);
				return __rm;
			} finally {
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='ext8' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("ext8", "(II)I", "")]
		public static unsafe int Ext8 (int obj, int offset)
		{
			// Descriptor (II)I: two ints in, an int out. With only primitives there is no Java
			// object to create or free, hence no try/finally.
			const string __id = "ext8.(II)I";
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (obj);
				__args [1] = new JniArgumentValue (offset);
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='getAsBytes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getAsBytes", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] GetAsBytes (string? obj)
		{
			// Descriptor (Ljava/lang/String;)[B: a String in, a byte[] out.
			const string __id = "getAsBytes.(Ljava/lang/String;)[B";
			// Makes a Java String from obj; a null string gives a zero handle, passed on as a Java
			// null.
			IntPtr native_obj = JNIEnv.NewString (obj);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetArray copies the returned Java byte[] into a new managed array and, under
				// TransferLocalRef, frees the returned reference.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// A string argument cannot be changed in place, so nothing is copied back; only
				// the local reference is freed.
				JNIEnv.DeleteLocalRef (native_obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='getHexString' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getHexString", "([B)Ljava/lang/String;", "")]
		public static unsafe string? GetHexString (byte[]? obj)
		{
			// Descriptor ([B)Ljava/lang/String;: a byte[] in, a Java String out.
			const string __id = "getHexString.([B)Ljava/lang/String;";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString converts the Java String to a C# string and frees its local reference;
				// a null Java result becomes null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='padding' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='boolean']]"
		[Register ("padding", "([BZ)[B", "")]
		public static unsafe byte[] Padding (byte[]? obj, bool enciphered)
		{
			// Z in the descriptor is the JNI boolean, so enciphered crosses as a Java boolean next
			// to the array.
			const string __id = "padding.([BZ)[B";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_obj);
				__args [1] = new JniArgumentValue (enciphered);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// obj is copied back and freed as in BytesToInt; the returned array is a separate
				// new array.
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='removeEncipheredPadding' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("removeEncipheredPadding", "([B)[B", "")]
		public static unsafe byte[]? RemoveEncipheredPadding (byte[]? obj)
		{
			// Same shape as Padding without the flag; the return is typed byte[]? so a null Java
			// result reaches the caller as null.
			const string __id = "removeEncipheredPadding.([B)[B";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='rotate' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("rotate", "([BI)[B", "")]
		public static unsafe byte[] Rotate (byte[]? obj, int n)
		{
			// n is passed exactly as given, with no range check in this wrapper; negative values
			// or values beyond the array length reach the Java method unchanged.
			const string __id = "rotate.([BI)[B";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_obj);
				__args [1] = new JniArgumentValue (n);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='secureRandom' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("secureRandom", "(I)[B", "")]
		public static unsafe byte[] SecureRandom (int size)
		{
			// size is passed unchecked; the returned Java byte[] is copied into a new C# array.
			const string __id = "secureRandom.(I)[B";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (size);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='sliceArrays' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int...']]"
		[Register ("sliceArrays", "([B[I)Ljava/util/List;", "")]
		public static unsafe IList<byte[]>? SliceArrays (byte[]? obj, params int[] sizes)
		{
			// Descriptor ([B[I)Ljava/util/List;: a byte[] and an int[] in, a Java List out.
			const string __id = "sliceArrays.([B[I)Ljava/util/List;";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			// sizes comes from params, so SliceArrays(data, 2, 3) sends a Java int[] of length 2
			// holding 2 and 3. A call with no sizes sends an empty array, not null.
			IntPtr native_sizes = JNIEnv.NewArray (sizes);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_obj);
				__args [1] = new JniArgumentValue (native_sizes);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// FromJniHandle wraps the returned Java List as an IList<byte[]> and takes over
				// its local reference; a zero handle gives null.
				return global::Android.Runtime.JavaList<byte[]>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				// sizes gets its own copy-back and release, guarded separately, so a null obj does
				// not skip cleanup of sizes or the other way round.
				if (sizes != null) {
					if (sizes != null)
						JNIEnv.CopyArray (native_sizes, sizes);
					JNIEnv.DeleteLocalRef (native_sizes);
				}
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (sizes);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='take' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("take", "([BI)[B", "")]
		public static unsafe byte[] Take (byte[]? obj, int size)
		{
			// size is passed unchecked, and obj is copied in and back as in the other array
			// wrappers.
			const string __id = "take.([BI)[B";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_obj);
				__args [1] = new JniArgumentValue (size);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='takeLast' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("takeLast", "([BI)[B", "")]
		public static unsafe byte[]? TakeLast (byte[]? obj, int size)
		{
			// Returns byte[]? unlike Take, so callers must allow for a null result.
			const string __id = "takeLast.([BI)[B";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_obj);
				__args [1] = new JniArgumentValue (size);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='toBytes' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("toBytes", "(II)[B", "")]
		public static unsafe byte[] ToBytes (int obj, int size)
		{
			// Descriptor (II)[B: obj and size as ints, a byte[] back; with no object arguments
			// there is nothing to free afterwards.
			const string __id = "toBytes.(II)[B";
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (obj);
				__args [1] = new JniArgumentValue (size);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='toBytes'][@synthetic='1' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("toBytes-WZ4Q5Ns", "(I)[B", "")]
		public static unsafe byte[] ToBytes (int obj)
		{
			// Registered under the JNI name toBytes-WZ4Q5Ns rather than toBytes, so __id must keep
			// that exact name for the lookup to succeed. It differs from the two-int overload in
			// both name and descriptor (I)[B.
			const string __id = "toBytes-WZ4Q5Ns.(I)[B";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ByteExtKt']/method[@name='xor' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[Register ("xor", "([B[B)[B", "")]
		public static unsafe byte[] Xor (byte[]? obj, byte[]? other)
		{
			const string __id = "xor.([B[B)[B";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			// Each array gets its own Java copy, so obj and other may be null independently of
			// each other.
			IntPtr native_other = JNIEnv.NewArray (other);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_obj);
				__args [1] = new JniArgumentValue (native_other);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				// other is copied back and freed on its own, after obj.
				if (other != null) {
					if (other != null)
						JNIEnv.CopyArray (native_other, other);
					JNIEnv.DeleteLocalRef (native_other);
				}
				// Both arrays stay reachable until the call returns.
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (other);
			}
		}
	}
}
