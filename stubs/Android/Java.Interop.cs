// Stand-in for Java.Interop and the JNI helpers of Android.Runtime that generated Java bindings call.
// There is no Java VM on this machine: JNI references are entries in a table held by this process
// (a Java string is the managed string it carries), and a bound Java class that is not part of this
// process cannot be found, as on a device whose app lacks that library.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
        public bool IsValid => Handle != IntPtr.Zero;
    }

    /// <summary>One JNI argument (a jvalue): a primitive or a reference, in the same eight bytes.</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [System.Runtime.InteropServices.FieldOffset(0)] readonly bool z;
        [System.Runtime.InteropServices.FieldOffset(0)] readonly sbyte b;
        [System.Runtime.InteropServices.FieldOffset(0)] readonly char c;
        [System.Runtime.InteropServices.FieldOffset(0)] readonly short s;
        [System.Runtime.InteropServices.FieldOffset(0)] readonly int i;
        [System.Runtime.InteropServices.FieldOffset(0)] readonly long j;
        [System.Runtime.InteropServices.FieldOffset(0)] readonly float f;
        [System.Runtime.InteropServices.FieldOffset(0)] readonly double d;
        [System.Runtime.InteropServices.FieldOffset(0)] readonly IntPtr l;

        public JniArgumentValue(IntPtr value) : this() { l = value; }
        public JniArgumentValue(bool value) : this() { z = value; }
        public JniArgumentValue(sbyte value) : this() { b = value; }
        public JniArgumentValue(char value) : this() { c = value; }
        public JniArgumentValue(short value) : this() { s = value; }
        public JniArgumentValue(int value) : this() { i = value; }
        public JniArgumentValue(long value) : this() { j = value; }
        public JniArgumentValue(float value) : this() { f = value; }
        public JniArgumentValue(double value) : this() { d = value; }
        public JniArgumentValue(JniObjectReference value) : this() { l = value.Handle; }
        public JniArgumentValue(IJavaPeerable value) : this() { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }
        public override string ToString() => j.ToString();
    }

    /// <summary>A Java class as the JNI sees it; here only its name, since no Java VM holds it.</summary>
    public class JniType
    {
        public JniType(string name) { Name = name; }
        public string Name { get; }
        public JniObjectReference PeerReference => throw new Java.Lang.NoClassDefFoundError(Name);
    }

    /// <summary>The members of one bound Java class, looked up by "name.signature".</summary>
    public class JniPeerMembers
    {
        readonly JniType type;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            type = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
            InstanceFields = new JniInstanceFields(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType => type;
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }
        public JniInstanceFields InstanceFields { get; }

        internal Exception Missing() => new Java.Lang.NoClassDefFoundError(JniPeerTypeName);
    }

    public sealed unsafe class JniInstanceMethods
    {
        readonly JniPeerMembers members;
        internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

        /// <summary>
        /// A managed subclass of a bound class gets its Java peer (its Java-callable wrapper) as an
        /// entry in this process's table; the bound Java class itself is not in this process.
        /// </summary>
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
        {
            if (declaringType == members.ManagedPeerType) throw members.Missing();
            return new JniObjectReference(JniReferences.Add(new object()));
        }
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) => JniReferences.Set(self.PeerReference.Handle, new WeakReference(self));
        public char InvokeNonvirtualCharMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public long InvokeNonvirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public float InvokeNonvirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public double InvokeNonvirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public sbyte InvokeNonvirtualSByteMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public short InvokeNonvirtualInt16Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
        public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw members.Missing();
    }

    public sealed unsafe class JniStaticMethods
    {
        readonly JniPeerMembers members;
        internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => throw members.Missing();
        public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => throw members.Missing();
        public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => throw members.Missing();
        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => throw members.Missing();
        public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => throw members.Missing();
    }

    public sealed class JniStaticFields
    {
        readonly JniPeerMembers members;
        internal JniStaticFields(JniPeerMembers members) { this.members = members; }

        public JniObjectReference GetObjectValue(string encodedMember) => throw members.Missing();
        public int GetInt32Value(string encodedMember) => throw members.Missing();
        public long GetInt64Value(string encodedMember) => throw members.Missing();
        public bool GetBooleanValue(string encodedMember) => throw members.Missing();
        public string GetStringValue(string encodedMember) => throw members.Missing();
        public void SetValue(string encodedMember, JniObjectReference value) => throw members.Missing();
    }

    public sealed class JniInstanceFields
    {
        readonly JniPeerMembers members;
        internal JniInstanceFields(JniPeerMembers members) { this.members = members; }

        public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => throw members.Missing();
        public int GetInt32Value(string encodedMember, IJavaPeerable self) => throw members.Missing();
        public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => throw members.Missing();
    }

    /// <summary>The table of JNI references of this process: each handle names a Java object it holds.</summary>
    internal static class JniReferences
    {
        static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        static long next = 0x1000;

        public static IntPtr Add(object value)
        {
            if (value == null) return IntPtr.Zero;
            lock (objects)
            {
                var handle = new IntPtr(next += 4);
                objects[handle] = value;
                return handle;
            }
        }

        public static object Get(IntPtr handle)
        {
            lock (objects)
            {
                objects.TryGetValue(handle, out var value);
                return value is WeakReference weak ? weak.Target : value;
            }
        }

        public static void Set(IntPtr handle, object value)
        {
            lock (objects) objects[handle] = value;
        }

        public static void Delete(IntPtr handle)
        {
            lock (objects) objects.Remove(handle);
        }
    }
}
