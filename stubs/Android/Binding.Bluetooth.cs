// Stand-in for the Android Bluetooth and service-connection types (Mono.Android) that only the
// AltBeacon binding in Access.Droid/AltBeaconOrg names in its signatures. The phone's adapter
// (BluetoothAdapter, in Android.OS.cs) finds no device of its own: these are peers that are only
// ever handed in, never made here.
using System;
using Android.Runtime;

namespace Android.Bluetooth
{
    [Register("android/bluetooth/BluetoothDevice", DoNotGenerateAcw = true)]
    public sealed class BluetoothDevice : Java.Lang.Object
    {
        internal BluetoothDevice(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/bluetooth/BluetoothGattDescriptor", DoNotGenerateAcw = true)]
    public class BluetoothGattDescriptor : Java.Lang.Object
    {
        protected BluetoothGattDescriptor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Android.Bluetooth.LE
{
    [Register("android/bluetooth/le/ScanFilter", DoNotGenerateAcw = true)]
    public sealed class ScanFilter : Java.Lang.Object
    {
        internal ScanFilter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Android.Content
{
    [Register("android/content/ServiceConnection", "", "")]
    public interface IServiceConnection : IJavaObject
    {
    }
}
