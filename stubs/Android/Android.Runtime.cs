// Stand-in for Android.Runtime (Mono.Android): the attributes generated code carries, the JNI
// environment helpers and the resource id manager.
using System;
using Java.Interop;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
        DoNotRegister = 16,
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) : this(name) { Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    /// <summary>The ids a resource class holds are final here: no library resources are merged in.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface) : base(jniPeerTypeName, managedPeerType) { }
    }

    public static class JNIEnv
    {
        public static IntPtr NewString(string text) => JniReferences.Add(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = JniReferences.Get(value) as string;
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(value);
            return text;
        }

        public static void DeleteLocalRef(IntPtr jobject) => JniReferences.Delete(jobject);

        public static void DeleteGlobalRef(IntPtr jobject) => JniReferences.Delete(jobject);

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

        // Older generated code (JNIEnv.*) as the SDK binding in Access.Droid/Com/Cyrodor/Swdk calls
        // it (its interface invokers). These do not reach the Java libraries' classes
        // (Java.Interop's JniClasses): looking one up fails as it would on a device lacking the
        // library.
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => throw new Java.Lang.NoSuchMethodError(name);
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => throw new Java.Lang.NoSuchMethodError("");
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw new Java.Lang.NoSuchMethodError("");
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => throw new Java.Lang.NoSuchMethodError("");
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw new Java.Lang.NoSuchMethodError("");
        public static unsafe double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw new Java.Lang.NoSuchMethodError("");
        /// <summary>A Java array is a copy of the managed one, held in the table.</summary>
        public static IntPtr NewArray<T>(T[] array) => JniReferences.Add(array == null ? null : (T[])array.Clone());
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var value = JniReferences.Get(array_ptr) as Array;
            if (transfer == JniHandleOwnership.TransferLocalRef) DeleteLocalRef(array_ptr);
            return value == null ? null : (Array)value.Clone();
        }
        public static void CopyArray<T>(IntPtr src, T[] dest) { if (JniReferences.Get(src) is T[] value && dest != null) Array.Copy(value, dest, Math.Min(value.Length, dest.Length)); }
        public static void CopyArray<T>(T[] src, IntPtr dest) { if (JniReferences.Get(dest) is T[] value && src != null) Array.Copy(src, value, Math.Min(value.Length, src.Length)); }
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => JniReferences.Get(obj) != null && JniReferences.Get(obj) == JniReferences.Get(clazz);
        public static string GetClassNameFromInstance(IntPtr jobject) => JniReferences.Get(jobject)?.GetType().FullName;
        public static IntPtr GetObjectClass(IntPtr jobject) => throw new Java.Lang.NoClassDefFoundError(GetClassNameFromInstance(jobject));
        /// <summary>A reference of its own that holds the object (a managed one too) until it is deleted.</summary>
        public static IntPtr NewGlobalRef(IntPtr jobject) => JniReferences.Add(JniReferences.Get(jobject));
    }
}

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        /// <summary>Calls into managed code need no JNI wrapping here: the delegate itself.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }
}

namespace Android.Runtime
{
    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e) { Exception = e; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    /// <summary>The app's environment: an exception no code caught is raised here before the process ends.</summary>
    public static class AndroidEnvironment
    {
        static EventHandler<RaiseThrowableEventArgs> raiser;

        static AndroidEnvironment()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                if (e.ExceptionObject is Exception ex) raiser?.Invoke(sender, new RaiseThrowableEventArgs(ex));
            };
        }

        /// <summary>Raises an exception the main looper's message did not catch; true when a handler handled it.</summary>
        internal static bool Raise(Exception e)
        {
            var args = new RaiseThrowableEventArgs(e);
            raiser?.Invoke(null, args);
            return args.Handled;
        }

        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser
        {
            add { raiser += value; }
            remove { raiser -= value; }
        }
    }
}
