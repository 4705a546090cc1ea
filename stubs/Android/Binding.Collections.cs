// Stand-in for the JNI value and Java collection helpers of Android.Runtime (Mono.Android) that the
// generated SDK binding in Access.Droid/Com/Cyrodor/Swdk calls. With no Java VM here, a collection
// handed to "Java" is the managed collection itself, held in this process's table of JNI references
// like any other object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime
{
    /// <summary>One JNI argument (a jvalue) as older generated code builds it: a primitive or a reference, in the same eight bytes.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] readonly bool z;
        [FieldOffset(0)] readonly sbyte b;
        [FieldOffset(0)] readonly char c;
        [FieldOffset(0)] readonly short s;
        [FieldOffset(0)] readonly int i;
        [FieldOffset(0)] readonly long j;
        [FieldOffset(0)] readonly float f;
        [FieldOffset(0)] readonly double d;
        [FieldOffset(0)] readonly IntPtr l;

        public JValue(bool value) : this() { z = value; }
        public JValue(sbyte value) : this() { b = value; }
        public JValue(char value) : this() { c = value; }
        public JValue(short value) : this() { s = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }
        public override string ToString() => j.ToString();
    }

    static class JavaCollections
    {
        public static object Take(IntPtr handle, JniHandleOwnership transfer)
        {
            var value = JniReferences.Get(handle);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JNIEnv.DeleteLocalRef(handle);
            return value;
        }
    }

    /// <summary>A java.util.Set as managed code sees it.</summary>
    public static class JavaSet
    {
        public static ICollection FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => JavaCollections.Take(handle, transfer) as ICollection;

        public static IntPtr ToLocalJniHandle(ICollection items) => JniReferences.Add(items);
    }

    public static class JavaSet<T>
    {
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            var value = JavaCollections.Take(handle, transfer);
            if (value == null) return null;
            return value as ICollection<T> ?? new HashSet<T>((IEnumerable<T>)value);
        }

        public static IntPtr ToLocalJniHandle(ICollection<T> items) => JniReferences.Add(items);
    }

    /// <summary>A java.util.Collection as managed code sees it.</summary>
    public static class JavaCollection<T>
    {
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            var value = JavaCollections.Take(handle, transfer);
            if (value == null) return null;
            return value as ICollection<T> ?? new List<T>((IEnumerable<T>)value);
        }

        public static IntPtr ToLocalJniHandle(ICollection<T> items) => JniReferences.Add(items);
    }

    /// <summary>A java.util.Map as managed code sees it.</summary>
    public static class JavaDictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => JavaCollections.Take(handle, transfer) as IDictionary<K, V>;

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> items) => JniReferences.Add(items);
    }
}
