// Stand-in for Java.Lang (Mono.Android): the peer base class of bound Java objects, the Java
// exceptions, boxes and the few static helpers the Android parts call.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    /// <summary>
    /// A managed peer of a Java object. An object made in managed code gets its own reference in
    /// this process's table, as a Java-callable wrapper would get a Java peer on a device.
    /// </summary>
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));
        IntPtr handle;
        bool managedPeer;

        public Object()
        {
            managedPeer = true;
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        /// <summary>The reference of this object; one made in managed code gets a (weak) one when first asked.</summary>
        public IntPtr Handle
        {
            get
            {
                if (handle == IntPtr.Zero && managedPeer)
                {
                    handle = JniReferences.Add(new WeakReference(this));
                    managedPeer = false;
                }
                return handle;
            }
        }

        public JniObjectReference PeerReference => new JniObjectReference(Handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
            managedPeer = false;
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            var value = JniReferences.Peer(handle, typeof(T), ref transfer) as T;
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JNIEnv.DeleteLocalRef(handle);
            return value;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }

        public virtual string ToString2() => base.ToString();

        public static explicit operator bool(Object value) => ((Boolean)value).BooleanValue();
        public static explicit operator long(Object value) => ((Number)value).LongValue();
        public static explicit operator string(Object value) => value?.ToString();
        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (handle != IntPtr.Zero)
            {
                JniReferences.Delete(handle);
                handle = IntPtr.Zero;
            }
            managedPeer = false;
        }
    }

    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        public Throwable() { }
        public Throwable(IntPtr javaReference, JniHandleOwnership transfer) { }
        public JniObjectReference PeerReference => default;
        public virtual JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => typeof(Throwable);
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
    }

    public class LinkageError : Error
    {
        public LinkageError(string message) : base(message) { }
    }

    public class NoSuchMethodError : LinkageError
    {
        public NoSuchMethodError(string name) : base(name) { }
    }

    /// <summary>Thrown when a bound Java class is not in this process.</summary>
    public class NoClassDefFoundError : LinkageError
    {
        public NoClassDefFoundError(string className) : base(className) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }

    public interface ICharSequence : Android.Runtime.IJavaObject
    {
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public override string ToString() => value;
    }

    /// <summary>A boxed Java value (number or boolean); it converts like the value it holds.</summary>
    public abstract class Box : Object, IConvertible
    {
        internal Box() { }
        protected abstract object Value { get; }
        public override string ToString() => System.Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
        TypeCode IConvertible.GetTypeCode() => System.Convert.GetTypeCode(Value);
        bool IConvertible.ToBoolean(IFormatProvider provider) => System.Convert.ToBoolean(Value, provider);
        byte IConvertible.ToByte(IFormatProvider provider) => System.Convert.ToByte(Value, provider);
        char IConvertible.ToChar(IFormatProvider provider) => System.Convert.ToChar(Value, provider);
        DateTime IConvertible.ToDateTime(IFormatProvider provider) => System.Convert.ToDateTime(Value, provider);
        decimal IConvertible.ToDecimal(IFormatProvider provider) => System.Convert.ToDecimal(Value, provider);
        double IConvertible.ToDouble(IFormatProvider provider) => System.Convert.ToDouble(Value, provider);
        short IConvertible.ToInt16(IFormatProvider provider) => System.Convert.ToInt16(Value, provider);
        int IConvertible.ToInt32(IFormatProvider provider) => System.Convert.ToInt32(Value, provider);
        long IConvertible.ToInt64(IFormatProvider provider) => System.Convert.ToInt64(Value, provider);
        sbyte IConvertible.ToSByte(IFormatProvider provider) => System.Convert.ToSByte(Value, provider);
        float IConvertible.ToSingle(IFormatProvider provider) => System.Convert.ToSingle(Value, provider);
        string IConvertible.ToString(IFormatProvider provider) => System.Convert.ToString(Value, provider);
        object IConvertible.ToType(Type conversionType, IFormatProvider provider) => System.Convert.ChangeType(Value, conversionType, provider);
        ushort IConvertible.ToUInt16(IFormatProvider provider) => System.Convert.ToUInt16(Value, provider);
        uint IConvertible.ToUInt32(IFormatProvider provider) => System.Convert.ToUInt32(Value, provider);
        ulong IConvertible.ToUInt64(IFormatProvider provider) => System.Convert.ToUInt64(Value, provider);
    }

    public abstract class Number : Box
    {
        public int IntValue() => System.Convert.ToInt32(Value);
        public long LongValue() => System.Convert.ToInt64(Value);
        public double DoubleValue() => System.Convert.ToDouble(Value);
        public float FloatValue() => System.Convert.ToSingle(Value);
    }

    public sealed class Integer : Number
    {
        readonly int value;
        public Integer(int value) { this.value = value; }
        protected override object Value => value;
    }

    public sealed class Long : Number
    {
        readonly long value;
        public Long(long value) { this.value = value; }
        protected override object Value => value;
    }

    public sealed class Double : Number
    {
        readonly double value;
        public Double(double value) { this.value = value; }
        protected override object Value => value;
    }

    /// <summary>A boxed Java boolean.</summary>
    public sealed class Boolean : Box
    {
        readonly bool value;
        public Boolean(bool value) { this.value = value; }
        public bool BooleanValue() => value;
        public override string ToString() => value ? "true" : "false";
        protected override object Value => value;
    }

    public abstract class Enum : Object
    {
        protected Enum() { }
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public static class Math
    {
        public static double Sqrt(double a) => System.Math.Sqrt(a);
    }

    public static class JavaSystem
    {
        /// <summary>Milliseconds since 1970-01-01 UTC, from this machine's clock.</summary>
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}
