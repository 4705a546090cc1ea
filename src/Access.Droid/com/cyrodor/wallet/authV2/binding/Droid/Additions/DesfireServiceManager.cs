// Addition of the binding project (hand-written C#, beside the generated code): the DESFire card
// emulation service of the SDK as the app sees it: the application it runs in, the HCE credential
// data it serves, and whether NFC is on.
using System.Collections.Generic;
using Android.Nfc;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;
using Com.Cyrodor.Swdk.Desfire.Contracts;

namespace com.cyrodor.wallet.authV2.binding.Droid.Additions
{
    public class DesfireServiceManager
    {
        Android.App.Application application;

        /// <summary>The HCE credential data, one JSON text per credential.</summary>
        public IList<string> HceDesfireData { get; private set; }

        /// <summary>Gives the BLE DESFire data of a credential system when a reader asks for it.</summary>
        public DesfireDataGetter DataGetter { get; internal set; }

        /// <summary>Told of each card emulation session.</summary>
        public IDesfireDelegate NfcDelegate { get; internal set; }

        /// <summary>Told when NFC is switched on or off in the system settings.</summary>
        public KtFunctionWrapper SystemSettingChanged { get; internal set; }

        public void Init (Android.App.Application application)
        {
            this.application = application;
        }

        public void SetHceDesfireData (IList<string> jsonStr)
        {
            HceDesfireData = jsonStr;
        }

        /// <summary>
        /// False until Init has given the application, and on a device without an NFC adapter.
        /// </summary>
        public bool IsNfcEnabled {
            get {
                if (application == null)
                    return false;
                var adapter = NfcAdapter.GetDefaultAdapter (application);
                return adapter != null && adapter.IsEnabled;
            }
        }
    }
}
