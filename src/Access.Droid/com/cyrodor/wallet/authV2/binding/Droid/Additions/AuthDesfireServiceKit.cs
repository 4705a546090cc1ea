// Addition of the binding project (hand-written C#, beside the generated code): the entry point of
// the SDK's DESFire card emulation kit, holding its one service manager.
using Android.Runtime;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;
using Com.Cyrodor.Swdk.Desfire.Contracts;
using Java.Interop;

namespace com.cyrodor.wallet.authV2.binding.Droid.Additions
{
    public class AuthDesfireServiceKit
    {
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/AuthDesfireServiceKit", typeof (AuthDesfireServiceKit));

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

        /// <summary>The SDK's card emulation tells this delegate of each session a reader starts.</summary>
        public unsafe void SetNfcDelegate (IDesfireDelegate listener)
        {
            Instance ().NfcDelegate = listener;
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (listener);
            _members.StaticMethods.InvokeVoidMethod ("setNfcDelegate.(Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)V", __args);
        }

        public void OnNfcSystemSettingChanged (KtFunctionWrapper enabled)
        {
            Instance ().SystemSettingChanged = enabled;
        }
    }
}
