// Addition of the binding project (hand-written C#, beside the generated code): the SDK's DESFire
// delegate for NFC card emulation, handing each session's outcome on to managed callbacks.
using System;
using Com.Cyrodor.Swdk.Desfire.Contracts;
using Com.Cyrodor.Swdk.Desfire.Models;

namespace com.cyrodor.wallet.authV2.binding.Droid.Additions
{
    /// <summary>
    /// A session that connects reports its start; it then ends in a success or an error, each
    /// with the SDK's transaction record.
    /// </summary>
    public class HceListener : Java.Lang.Object, IDesfireDelegate
    {
        readonly Action<TransactionInfo> onStart;
        readonly Action<TransactionInfo> onSuccess;
        readonly Action<TransactionInfo> onFailed;

        public HceListener (Action<TransactionInfo> onStart, Action<TransactionInfo> onSuccess, Action<TransactionInfo> onFailed)
        {
            this.onStart = onStart;
            this.onSuccess = onSuccess;
            this.onFailed = onFailed;
        }

        public void OnConnected (TransactionInfo info)
        {
            onStart?.Invoke (info);
        }

        public void OnSuccess (TransactionInfo info)
        {
            onSuccess?.Invoke (info);
        }

        public void OnError (TransactionInfo info)
        {
            onFailed?.Invoke (info);
        }

        public void OnClosed ()
        {
        }

        public void OnSelectService ()
        {
        }
    }
}
