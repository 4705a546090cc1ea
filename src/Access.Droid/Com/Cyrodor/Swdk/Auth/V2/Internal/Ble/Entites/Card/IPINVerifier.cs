/*
 * Declares a Java-bound contract that exposes a remaining-tries count and a Verify call over a PIN
 * byte array starting at an offset.
 */
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card
{
    [Register ("com/cyrodor/swdk/auth/v2/internal/ble/entites/card/IPINVerifier", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card.IPINVerifierInvoker")]
    public interface IPINVerifier : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// The JNI type B is a signed Java byte, hence sbyte, so the value ranges from -128 to 127.
        /// </summary>
        sbyte TriesRemaining
        {
            [Register ("getTriesRemaining", "()B", "GetGetTriesRemainingHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card.IPINVerifierInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
            get;
        }
        [Register ("verify", "([BS)S", "GetVerify_arrayBSHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card.IPINVerifierInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        short Verify (byte[] pin, short offset);
    }
}
