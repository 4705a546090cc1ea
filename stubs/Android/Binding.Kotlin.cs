// Stand-in for the Kotlin standard library binding (Xamarin.Kotlin.StdLib) as the SDK binding in
// Access.Droid/Com/Cyrodor/Swdk names it: only the types that binding's signatures use. Kotlin code
// runs in the Java VM, which this machine lacks, so these are plain peers with no behaviour of
// their own.
using System;
using Android.Runtime;
using Java.Interop;

namespace Kotlin.Coroutines
{
    /// <summary>The continuation a Kotlin suspend function resumes; Java hands it in, managed code only passes it on.</summary>
    [Register("kotlin/coroutines/Continuation", "", "")]
    public interface IContinuation : IJavaObject, IJavaPeerable
    {
    }
}

namespace Kotlin.Jvm.Functions
{
    [Register("kotlin/jvm/functions/Function1", "", "")]
    public interface IFunction1 : IJavaObject, IJavaPeerable
    {
    }

    [Register("kotlin/jvm/functions/Function2", "", "")]
    public interface IFunction2 : IJavaObject, IJavaPeerable
    {
    }
}

namespace Kotlin.Jvm.Internal
{
    [Register("kotlin/jvm/internal/DefaultConstructorMarker", DoNotGenerateAcw = true)]
    public sealed class DefaultConstructorMarker : Java.Lang.Object
    {
        internal DefaultConstructorMarker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Kotlin
{
    [Register("kotlin/UInt", DoNotGenerateAcw = true)]
    public sealed class UInt : Java.Lang.Object
    {
        internal UInt(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
