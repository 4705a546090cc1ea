/*
 * Declares the base Java-bound DESFire reducer: ProcessCommand turns one APDU byte array into
 * another, and Close ends its use.
 */
using Android.Runtime;
using Com.Cyrodor.Swdk.Desfire.Contracts;

namespace Com.Cyrodor.Swdk.Desfire.Contracts
{
    [Register ("com/cyrodor/swdk/desfire/contracts/IDesfireReducer", "", "Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducerInvoker")]
    public interface IDesfireReducer : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {

        [Register ("close", "()V", "GetCloseHandler:Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void Close ();

        /// <summary>
        /// IBleDesfireReducer and IServerDesfireReducer both extend this interface, so their
        /// implementers must supply this method too.
        /// </summary>
        [Register ("processCommand", "([B)[B", "GetProcessCommand_arrayBHandler:Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        byte[] ProcessCommand (byte[] apdu);
    }
}
