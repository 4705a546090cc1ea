/*
 * Declares the Java-bound callbacks that report the lifecycle of a DESFire transaction to a
 * managed listener: closed, connected, error, service selection and success. The connected, error
 * and success callbacks each carry a TransactionInfo model, while OnClosed and OnSelectService
 * carry no data. All five return void, so a listener reports back only through its own side
 * effects.
 */
using Android.Runtime;
using Com.Cyrodor.Swdk.Desfire.Contracts;

namespace Com.Cyrodor.Swdk.Desfire.Contracts
{
    [Register ("com/cyrodor/swdk/desfire/contracts/IDesfireDelegate", "", "Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegateInvoker")]
    public interface IDesfireDelegate : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {

        [Register ("onClosed", "()V", "GetOnClosedHandler:Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void OnClosed ();

        [Register ("onConnected", "(Lcom/cyrodor/swdk/desfire/models/TransactionInfo;)V", "GetOnConnected_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_Handler:Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void OnConnected (Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo info);

        /// <summary>
        /// Error and success share the same signature, so the Java method name alone decides which
        /// handler runs; swapping the names would invert the outcomes.
        /// </summary>
        [Register ("onError", "(Lcom/cyrodor/swdk/desfire/models/TransactionInfo;)V", "GetOnError_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_Handler:Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void OnError (Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo info);

        [Register ("onSelectService", "()V", "GetOnSelectServiceHandler:Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void OnSelectService ();

        [Register ("onSuccess", "(Lcom/cyrodor/swdk/desfire/models/TransactionInfo;)V", "GetOnSuccess_Lcom_cyrodor_swdk_desfire_models_TransactionInfo_Handler:Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void OnSuccess (Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo info);
    }
}
