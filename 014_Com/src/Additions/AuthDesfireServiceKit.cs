// Addition of the binding project (hand-written C#, beside the generated code): the entry point of
// the SDK's DESFire card emulation kit, holding its one service manager.
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;
using Com.Cyrodor.Swdk.Desfire.Contracts;

namespace com.cyrodor.wallet.authV2.binding.Droid.Additions
{
    public class AuthDesfireServiceKit
    {
        DesfireServiceManager instance;

        /// <summary>The kit's service manager, made on first use.</summary>
        public DesfireServiceManager Instance ()
        {
            if (instance == null)
                instance = new DesfireServiceManager ();
            return instance;
        }

        public void SetDataGetter (DesfireDataGetter getter)
        {
            Instance ().DataGetter = getter;
        }

        public void SetNfcDelegate (IDesfireDelegate listener)
        {
            Instance ().NfcDelegate = listener;
        }

        public void OnNfcSystemSettingChanged (KtFunctionWrapper enabled)
        {
            Instance ().SystemSettingChanged = enabled;
        }
    }
}
