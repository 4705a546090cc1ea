// Stand-in for the parts of Java.Lang and Java.Interop (Mono.Android) that only the SDK binding in
// Access.Droid (Com/Cyrodor/Swdk, AltBeaconOrg, Androidx) and its Android user
// (Access.Droid/com/cyrodor/wallet/authV2/Droid) name: a Java class object, the Appendable
// interface, the Float box and the attribute generated code puts on generic Java methods.
using System;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>A Java class object; no Java VM here holds one, so it is only ever a peer handed in.</summary>
    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        internal Class(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/lang/Appendable", "", "")]
    public interface IAppendable : IJavaObject
    {
    }

    /// <summary>A boxed Java float.</summary>
    public sealed class Float : Number
    {
        readonly float value;
        public Float(float value) { this.value = value; }
        protected override object Value => value;
    }
}

namespace Java.Interop
{
    /// <summary>Names the Java type parameters of a generic Java member; metadata only.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
        public string[] TypeParameters { get; }
    }
}
