using Android.Runtime;
using Kotlin.Jvm.Functions;
using Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware
{
    /// <summary>
    /// Binds IHardware, which exposes a device identifier and a settings-change hook.
    /// </summary>
    [Register ("com/cyrodor/swdk/auth/v2/internal/hardware/IHardware", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardwareInvoker")]
    public interface IHardware : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// Returns a Java byte[] as a managed byte[], according to the signature ()[B.
        /// </summary>
        [Register ("getUid", "()[B", "GetGetUidHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardwareInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        byte[] GetUid ();

        /// <summary>
        /// The callback is a Kotlin Function1; the parameter is named enabled, yet its argument
        /// type is not stated in the signature.
        /// </summary>
        [Register ("onSystemSettingChanged", "(Lkotlin/jvm/functions/Function1;)V", "GetOnSystemSettingChanged_Lkotlin_jvm_functions_Function1_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardwareInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void OnSystemSettingChanged (IFunction1 enabled);
    }
}
