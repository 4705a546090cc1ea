/*
 * Declares a DESFire contract. init takes an untyped application object, HCE data arrives as a
 * list of strings, BLE DESFire data comes from a getter that takes a long, and NFC transaction
 * outcomes go to the registered listeners.
 */
using System;
using System.Collections.Generic;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.wallet.authV2.Services.Contracts
{
    public interface IAuthV2DesfireManager : IAuthV2
    {
        void init(object application);

        void setHceDesfireData(IList<string> jsonStr);

        void setBleDesfireDataGetter(Func<long, BleDESFireDataWrapper> getter);

        void setNfcListener(
            Action<HceTransactionInfo> onStart,
            Action<HceTransactionInfo> onSuccess,
            Action<HceTransactionInfo> onFailed);

        void addHceEvent(NfcOpenDoor onStart, NfcOpenDoor onEnd);

        void removeHceEvent(NfcOpenDoor onStart, NfcOpenDoor onEnd);

        void onNfcSystemSettingChanged(Action<bool> enabled);

        bool isNfcEnabled();
    }
}
