/*
 * Bridges the SDK's DESFire service to shared code. It initializes the service, passes HCE and BLE
 * credential data to it, and turns NFC transaction callbacks into model objects and door-open
 * events. The kit is static, so every instance shares one SDK service and one registered NFC
 * delegate. The events belong to each instance.
 */
using com.cyrodor.wallet.authV2.Droid.Services.Utils;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Com.Cyrodor.Swdk.Authv2kit;
using Android.App;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.binding.Droid.Additions;
using Com.Cyrodor.Swdk.Auth.V2;

namespace com.cyrodor.wallet.authV2.Droid.Services.Implementations
{
    public class AuthV2DesfireManagerDroid : IAuthV2DesfireManager
    {
        private static readonly AuthDesfireServiceKit kit = new AuthDesfireServiceKit();

        private static DesfireServiceManager Service
        {
            // Looked up from the kit on every access rather than stored.
            get { return kit.Instance(); }
        }

        public event NfcOpenDoor OnStartOpenDoor;
        public event NfcOpenDoor OnEndOpenDoor;

        public void init(object application)
        {
            Service.Init(application as Android.App.Application);
        }

        public void setHceDesfireData(IList<string> jsonStr)
        {
            Service.SetHceDesfireData(jsonStr);
        }

        public void setBleDesfireDataGetter(Func<long, BleDESFireDataWrapper> getter)
        {
            // A null getter, or a getter that returns null, gives the kit null for that credential
            // system id.
            kit.SetDataGetter(new BleDataGetter((e) => getter?.Invoke(e)?.map()));
        }

        private HceListener _listener;

        public void setNfcListener(
            Action<HceTransactionInfo> onStart,
            Action<HceTransactionInfo> onSuccess,
            Action<HceTransactionInfo> onFailed)
        {
            // Replaces any earlier listener. A success raises OnStartOpenDoor, then OnEndOpenDoor
            // 3000 ms later; a failure raises only OnEndOpenDoor, before onFailed.
            _listener = new HceListener(
                info => { onStart?.Invoke(info.map()); },
                 async info =>
                {
                    onSuccess.Invoke(info.map());
                    OnStartOpenDoor?.Invoke(info.SensorName, info.CredentialId);
                    await Task.Delay(3000);
                    OnEndOpenDoor?.Invoke(info.SensorName, info.CredentialId);
                },
                info =>
                {
                    OnEndOpenDoor?.Invoke(info.SensorName, info.CredentialId);
                    onFailed.Invoke(info.map());
                }
            );
            registerListener();
        }
        public void addHceEvent(NfcOpenDoor onStart, NfcOpenDoor onEnd)
        {
            OnStartOpenDoor += onStart;
            OnEndOpenDoor += onEnd;
        }

        public void removeHceEvent(NfcOpenDoor onStart, NfcOpenDoor onEnd)
        {
            OnStartOpenDoor -= onStart;
            OnEndOpenDoor -= onEnd;
        }

        private void registerListener()
        {
            // Nothing is sent to the kit until setNfcListener has built a listener.
            if (_listener is null)
                return;
            kit.SetNfcDelegate(_listener);
        }

        public void onNfcSystemSettingChanged(Action<bool> enabled)
        {
            // The setting arrives as a Java object; anything other than a Java Boolean is reported
            // as false.
            kit.OnNfcSystemSettingChanged(new KtFunction((o => enabled(o is Java.Lang.Boolean b && b.BooleanValue()))));
        }

        public bool isNfcEnabled()
        {
            return Service.IsNfcEnabled;
        }
    }
}
