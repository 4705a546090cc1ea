// Stand-in for Java.Interop and the JNI helpers of Android.Runtime that generated Java bindings call.
// There is no Java VM on this machine: JNI references are entries in a table held by this process
// (a Java string is the managed string it carries). The Java classes in it are those of the Java
// libraries a binding assembly carries (JniClasses); a bound Java class that no such library holds
// cannot be found, as on a device whose app lacks that library.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;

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

        /// <summary>The value as the JNI type code of a signature reads it (a reference is its IntPtr).</summary>
        internal object Read(char kind) => kind switch
        {
            'Z' => z, 'B' => b, 'C' => c, 'S' => s, 'I' => i, 'J' => j, 'F' => f, 'D' => d, _ => l,
        };

        internal static JniArgumentValue Of(object value) => value switch
        {
            bool v => new JniArgumentValue(v), sbyte v => new JniArgumentValue(v), char v => new JniArgumentValue(v),
            short v => new JniArgumentValue(v), int v => new JniArgumentValue(v), long v => new JniArgumentValue(v),
            float v => new JniArgumentValue(v), double v => new JniArgumentValue(v), IntPtr v => new JniArgumentValue(v),
            _ => default,
        };

        internal IntPtr Reference => l;
        internal bool Boolean => z;
        internal int Int32 => i;
        internal long Int64 => j;
        internal double Double => d;
    }

    /// <summary>A Java class as the JNI sees it; here only its name, since no Java VM holds it.</summary>
    public class JniType
    {
        readonly Assembly binding;
        public JniType(string name) { Name = name; }
        internal JniType(string name, Assembly binding) : this(name) { this.binding = binding; }
        public string Name { get; }
        IntPtr handle;

        /// <summary>The class, when a Java library of this process holds it.</summary>
        public JniObjectReference PeerReference
        {
            get
            {
                if (handle == IntPtr.Zero)
                {
                    var type = JniClasses.Find(Name, binding) ?? throw new Java.Lang.NoClassDefFoundError(Name);
                    handle = JniReferences.Add(type);
                }
                return new JniObjectReference(handle);
            }
        }
    }

    /// <summary>The members of one bound Java class, looked up by "name.signature".</summary>
    public class JniPeerMembers
    {
        readonly JniType type;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            type = new JniType(jniPeerTypeName, managedPeerType?.Assembly);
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

        /// <summary>The Java class of this binding, from the Java libraries its assembly carries; throws when none holds it.</summary>
        internal Type Class => JniClasses.Find(JniPeerTypeName, ManagedPeerType.Assembly) ?? throw Missing();

        internal unsafe JniArgumentValue Call(IJavaPeerable self, string encodedMember, JniArgumentValue* parameters)
        {
            var type = Class;
            var target = self == null ? null : JniReferences.Get(self.PeerReference.Handle);
            if (self != null && (target == null || target is IJavaPeerable)) throw new Java.Lang.NoSuchMethodError(encodedMember);
            return JniClasses.Invoke(type, target, encodedMember, parameters);
        }
    }

    public sealed unsafe class JniInstanceMethods
    {
        readonly JniPeerMembers members;
        internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

        /// <summary>
        /// A managed subclass of a bound class gets its Java peer (its Java-callable wrapper) as an
        /// entry in this process's table; the bound Java class itself is made by the Java library
        /// that holds it, or is not found.
        /// </summary>
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
        {
            if (declaringType == members.ManagedPeerType)
                return new JniObjectReference(JniReferences.Add(JniClasses.New(members.Class, constructorSignature, parameters)));
            return new JniObjectReference(JniReferences.Add(new object()));
        }
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
        {
            if (self.GetType() != members.ManagedPeerType) JniReferences.Set(self.PeerReference.Handle, new WeakReference(self));
        }
        public char InvokeNonvirtualCharMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (char)members.Call(self, encodedMember, parameters).Read('C');
        public double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters).Double;
        public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => new JniObjectReference(members.Call(self, encodedMember, parameters).Reference);
        public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters);
        public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters).Boolean;
        public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters).Int32;
        public long InvokeNonvirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters).Int64;
        public float InvokeNonvirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (float)members.Call(self, encodedMember, parameters).Read('F');
        public double InvokeNonvirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters).Double;
        public sbyte InvokeNonvirtualSByteMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (sbyte)members.Call(self, encodedMember, parameters).Read('B');
        public short InvokeNonvirtualInt16Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (short)members.Call(self, encodedMember, parameters).Read('S');
        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => new JniObjectReference(members.Call(self, encodedMember, parameters).Reference);
        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters);
        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters).Boolean;
        public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters).Int32;
        public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters).Int64;
        public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => new JniObjectReference(members.Call(self, encodedMember, parameters).Reference);
        public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters);
        public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters).Boolean;
        public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call(self, encodedMember, parameters).Int32;
    }

    public sealed unsafe class JniStaticMethods
    {
        readonly JniPeerMembers members;
        internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => new JniObjectReference(members.Call(null, encodedMember, parameters).Reference);
        public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => members.Call(null, encodedMember, parameters);
        public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => members.Call(null, encodedMember, parameters).Boolean;
        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => members.Call(null, encodedMember, parameters).Int32;
        public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => members.Call(null, encodedMember, parameters).Int64;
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

    /// <summary>
    /// The Java classes of this process: those of the Java libraries that binding assemblies carry,
    /// as a binding carries its .jar. A binding assembly names each library assembly with
    /// [assembly: AssemblyMetadata("JavaLibrary", "AssemblyName")]; there a C# class marked
    /// [Register("java/class/Name")] is that Java class, and its constructors, methods and static
    /// methods marked [Register(name, signature, "")] are its members, taking and giving JNI values:
    /// primitives, and IntPtr references of this table (JNIEnv.NewString, JNIEnv.GetString...).
    /// </summary>
    internal static unsafe class JniClasses
    {
        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>();
        static readonly HashSet<Assembly> bindings = new HashSet<Assembly>();
        static readonly Dictionary<string, MethodBase> members = new Dictionary<string, MethodBase>();

        public static Type Find(string name, Assembly binding)
        {
            lock (classes)
            {
                if (binding != null && bindings.Add(binding))
                    foreach (var library in binding.GetCustomAttributes<AssemblyMetadataAttribute>())
                        if (library.Key == "JavaLibrary")
                            foreach (var type in Assembly.Load(library.Value).GetTypes())
                                if (type.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute register)
                                    classes[register.Name] = type;
                classes.TryGetValue(name, out var found);
                return found;
            }
        }

        /// <summary>The Java class name of an object a Java library made; null for any other entry.</summary>
        public static string NameOf(object value)
        {
            if (value == null || value is IJavaPeerable) return null;
            var name = value.GetType().GetCustomAttribute<RegisterAttribute>(false)?.Name;
            lock (classes) return name != null && classes.ContainsKey(name) ? name : null;
        }

        static MethodBase Member(Type type, string name, string signature)
        {
            var key = type.FullName + "." + name + "." + signature;
            lock (members)
            {
                if (!members.TryGetValue(key, out var found))
                {
                    const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
                    foreach (var method in name == ".ctor" ? (MethodBase[])type.GetConstructors(all) : type.GetMethods(all))
                    {
                        var register = method.GetCustomAttribute<RegisterAttribute>(false);
                        if (register != null && register.Name == name && register.Signature == signature) found = method;
                    }
                    members[key] = found;
                }
                return found ?? throw new Java.Lang.NoSuchMethodError(name + signature);
            }
        }

        /// <summary>The JNI type codes of a signature's parameters, and of its result last.</summary>
        public static List<char> Kinds(string signature)
        {
            var kinds = new List<char>();
            for (int i = 0; i < signature.Length; i++)
            {
                char c = signature[i];
                if (c == '(' || c == ')') continue;
                int start = i;
                while (signature[i] == '[') i++;
                if (signature[i] == 'L') i = signature.IndexOf(';', i);
                kinds.Add(i > start || c == 'L' ? 'L' : c);
            }
            return kinds;
        }

        static object[] Arguments(List<char> kinds, JniArgumentValue* parameters)
        {
            var arguments = new object[kinds.Count - 1];
            for (int i = 0; i < arguments.Length; i++) arguments[i] = parameters[i].Read(kinds[i]);
            return arguments;
        }

        public static object New(Type type, string signature, JniArgumentValue* parameters)
        {
            var constructor = (ConstructorInfo)Member(type, ".ctor", signature);
            return constructor.Invoke(Arguments(Kinds(signature), parameters));
        }

        public static JniArgumentValue Invoke(Type type, object target, string encodedMember, JniArgumentValue* parameters)
        {
            int dot = encodedMember.IndexOf('.');
            string signature = encodedMember.Substring(dot + 1);
            var method = Member(type, encodedMember.Substring(0, dot), signature);
            try
            {
                return JniArgumentValue.Of(method.Invoke(method.IsStatic ? null : target, Arguments(Kinds(signature), parameters)));
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }
        }
    }

    /// <summary>
    /// The JNI calls the Java code of a library (JniClasses) makes on an object it was handed: on an
    /// object of a Java library its member; on a managed object (a Java-callable wrapper) the
    /// method that the [Register] of its class or interface names, through the marshal method that
    /// its connector gives, as Android runs a Java call into managed code.
    /// </summary>
    public static unsafe class JniEnvironment
    {
        /// <summary>A (local) reference to an object the Java code of a library made.</summary>
        public static IntPtr NewObject(object javaObject) => JniReferences.Add(javaObject);

        public static void CallVoidMethod(IntPtr instance, string name, string signature, params JniArgumentValue[] arguments)
        {
            var target = JniReferences.Get(instance) ?? throw new NullReferenceException(name);
            fixed (JniArgumentValue* parameters = arguments)
            {
                if (JniClasses.NameOf(target) != null)
                {
                    JniClasses.Invoke(target.GetType(), target, name + "." + signature, parameters);
                    return;
                }
            }
            var handler = Handler(target.GetType(), name, signature) ?? throw new Java.Lang.NoSuchMethodError(name + signature);
            var kinds = JniClasses.Kinds(signature);
            var values = new object[kinds.Count + 1];
            values[0] = IntPtr.Zero;
            values[1] = instance;
            for (int i = 0; i < kinds.Count - 1; i++) values[i + 2] = arguments[i].Read(kinds[i]);
            try
            {
                handler.DynamicInvoke(values);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }
        }

        static Delegate Handler(Type type, string name, string signature)
        {
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            var types = new List<Type>();
            for (var t = type; t != null; t = t.BaseType) types.Add(t);
            types.AddRange(type.GetInterfaces());
            foreach (var t in types)
                foreach (var method in t.GetMethods(all))
                {
                    var register = method.GetCustomAttribute<RegisterAttribute>(false);
                    if (register == null || register.Name != name || register.Signature != signature || string.IsNullOrEmpty(register.Connector)) continue;
                    var connector = register.Connector.Split(':');
                    var declaring = connector.Length > 1 ? t.Assembly.GetType(connector[1].Split(',')[0].Trim()) : t;
                    var getter = declaring.GetMethod(connector[0], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                    return (Delegate)getter.Invoke(null, null);
                }
            return null;
        }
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

        /// <summary>
        /// The managed object of a reference: the one held, a Java string as a Java.Lang.String,
        /// or, for an object a Java library made, a new peer of the bound type on that reference
        /// (its own reference unless this one is handed over, so the caller keeps or frees its own).
        /// </summary>
        public static object Peer(IntPtr handle, Type type, ref JniHandleOwnership transfer)
        {
            var value = Get(handle);
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (value is string text && type.IsAssignableFrom(typeof(Java.Lang.String))) return new Java.Lang.String(text);
            if (JniClasses.NameOf(value) == null || type.IsAbstract || type.IsInterface) return null;
            var peer = transfer == JniHandleOwnership.TransferLocalRef ? handle : Add(value);
            transfer = JniHandleOwnership.DoNotTransfer;
            return Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { peer, JniHandleOwnership.TransferLocalRef }, null);
        }
    }
}
