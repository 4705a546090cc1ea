// Part of the reader SDK stand-in (ReaderSdk.cs): how its Java classes answer the app, through the
// invoke methods of the app's AbsSwdkCallback objects, as the SDK's Kotlin code calls them.
using System;
using Android.Runtime;
using Java.Interop;

namespace ReaderSdk
{
    static class Callback
    {
        const string Invoke1 = "(Ljava/lang/Object;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;)V";

        /// <summary>A result with no error: invoke(value, null).</summary>
        public static void Result(IntPtr completion, IntPtr value)
        {
            if (completion != IntPtr.Zero)
                JniEnvironment.CallVoidMethod(completion, "invoke", Invoke1, new JniArgumentValue(value), new JniArgumentValue(IntPtr.Zero));
        }

        public static void Done(IntPtr completion) => Result(completion, IntPtr.Zero);

        public static void Result(IntPtr completion, bool value)
        {
            var box = new Java.Lang.Boolean(value);
            Result(completion, box.Handle);
            GC.KeepAlive(box);
        }

        public static void Result(IntPtr completion, long value)
        {
            var box = new Java.Lang.Long(value);
            Result(completion, box.Handle);
            GC.KeepAlive(box);
        }

        /// <summary>Keeps a listener the app registers (a global reference), in place of the one before.</summary>
        public static IntPtr Keep(IntPtr kept, IntPtr listener)
        {
            if (kept != IntPtr.Zero) JNIEnv.DeleteGlobalRef(kept);
            return listener == IntPtr.Zero ? IntPtr.Zero : JNIEnv.NewGlobalRef(listener);
        }

        /// <summary>Whether the phone's Bluetooth is on.</summary>
        public static bool BluetoothOn => Android.Bluetooth.BluetoothAdapter.DefaultAdapter?.IsEnabled == true;
    }
}
