/*
 * Declares a Java-bound DESFire reducer contract for the BLE path that extends IDesfireReducer
 * with response processing, response-command building and credential system selection.
 */
using Android.Runtime;
using Com.Cyrodor.Swdk.Desfire.Contracts;

namespace Com.Cyrodor.Swdk.Desfire.Contracts
{
    [Register ("com/cyrodor/swdk/desfire/contracts/IBleDesfireReducer", "", "Com.Cyrodor.Swdk.Desfire.Contracts.IBleDesfireReducerInvoker")]
    public interface IBleDesfireReducer : Android.Runtime.IJavaObject, IDesfireReducer, System.IDisposable, Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// Both this and ResponseCommand take and return a byte array, the same shape as
        /// ProcessCommand inherited from IDesfireReducer.
        /// </summary>
        [Register ("processResponse", "([B)[B", "GetProcessResponse_arrayBHandler:Com.Cyrodor.Swdk.Desfire.Contracts.IBleDesfireReducerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        byte[] ProcessResponse (byte[] apdu);

        [Register ("responseCommand", "([B)[B", "GetResponseCommand_arrayBHandler:Com.Cyrodor.Swdk.Desfire.Contracts.IBleDesfireReducerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        byte[] ResponseCommand (byte[] apdu);

        /// <summary>
        /// J in the signature is a Java long, so the id is a signed 64-bit value.
        /// </summary>
        [Register ("selectCredentialSystem", "(J)V", "GetSelectCredentialSystem_JHandler:Com.Cyrodor.Swdk.Desfire.Contracts.IBleDesfireReducerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void SelectCredentialSystem (long credentialSystemId);
    }
}
