// Stand-in for Android.Nfc (Mono.Android) as the SDK binding's additions
// (Access.Droid/com/cyrodor/wallet/authV2/binding/Droid/Additions) call it. This machine has no NFC
// hardware, so there is no default adapter, as on a device without NFC.
using Android.Content;

namespace Android.Nfc
{
    public sealed class NfcAdapter : Java.Lang.Object
    {
        NfcAdapter() { }

        /// <summary>The device's NFC adapter, or null when it has none.</summary>
        public static NfcAdapter GetDefaultAdapter(Context context) => null;

        public bool IsEnabled => false;
    }
}
