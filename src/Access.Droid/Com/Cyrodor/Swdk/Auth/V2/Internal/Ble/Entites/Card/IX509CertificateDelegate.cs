/*
 * Declares a Java-bound contract whose one method returns a certificate's encoded bytes as a byte
 * array.
 */
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card
{
    [Register ("com/cyrodor/swdk/auth/v2/internal/ble/entites/card/X509CertificateDelegate", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card.IX509CertificateDelegateInvoker")]
    public interface IX509CertificateDelegate : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {

        [Register ("getEncoded", "()[B", "GetGetEncodedHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card.IX509CertificateDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        byte[] GetEncoded ();
    }
}
