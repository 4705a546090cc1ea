using System.IO;
using global::Android.Bluetooth;
using global::Android.Content;
using global::Android.Graphics;

namespace Cyteno.Core.Android.Utils
{
    /// <summary>
    /// Android helpers the app head calls: image bytes and the Bluetooth adapter's state.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// The bitmap as JPEG bytes; null when there is no bitmap or it cannot be compressed.
        /// </summary>
        public static byte[] GetBytes(this Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                if (!bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream))
                {
                    return null;
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The MIME type of a file, from its name's extension; null when it is not known.
        /// </summary>
        public static string GetType(string fileName)
        {
            return Cyteno.Core.Services.Device.MineType(fileName);
        }

        /// <summary>
        /// Whether the device has a Bluetooth adapter and it is on.
        /// </summary>
        public static bool CheckBluetooth()
        {
            var adapter = BluetoothAdapter.DefaultAdapter;
            return adapter != null && adapter.IsEnabled;
        }

        /// <summary>
        /// Asks the user to turn Bluetooth on when it is off. Gives whether Bluetooth is on now, and
        /// why not when it is not.
        /// </summary>
        public static (bool, string) RequestBluetooth()
        {
            var adapter = BluetoothAdapter.DefaultAdapter;
            if (adapter == null)
            {
                return (false, "Bluetooth is not supported on this device");
            }
            if (adapter.IsEnabled)
            {
                return (true, string.Empty);
            }

            var context = CytenoActivity.GetContext();
            if (context == null)
            {
                return (false, "No activity to ask from");
            }
            var intent = new Intent(BluetoothAdapter.ActionRequestEnable);
            intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
            return (false, "Bluetooth is off");
        }
    }
}
