/*
 * Declares the Java-bound data service that starts and stops BLE handling, registers observers for
 * connection changes and received data, and writes bytes without waiting for a response. It
 * extends IDeviceConnectDelegate, so an implementer also receives the six connection callbacks.
 * Three members follow the Kotlin suspend form: they take an IContinuation and return a
 * Java.Lang.Object that is either the result or the coroutine suspension marker, with the real
 * result delivered later through the continuation.
 */
using Android.Runtime;
using Kotlin;
using Kotlin.Jvm.Functions;
using Kotlin.Coroutines;
using Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter
{
    [Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IPelririoDataService", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataServiceInvoker")]
    public interface IPelririoDataService : IDeviceConnectDelegate, Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// The action is a Kotlin one-argument function object; the observer is passed as a plain
        /// Java object alongside it, and the call returns void.
        /// </summary>
        [Register ("registerBleConnectionChangedEvent", "(Ljava/lang/Object;Lkotlin/jvm/functions/Function1;)V", "GetRegisterBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void RegisterBleConnectionChangedEvent (Java.Lang.Object observer, IFunction1 action);

        [Register ("registerBleDataReceivedEvent", "(Ljava/lang/Object;Lkotlin/jvm/functions/Function1;)V", "GetRegisterBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void RegisterBleDataReceivedEvent (Java.Lang.Object observer, IFunction1 action);

        [Register ("startBleService", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetStartBleService_Lkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        Java.Lang.Object StartBleService (IContinuation p0);

        [Register ("stopBleService", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetStopBleService_Lkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        Java.Lang.Object StopBleService (IContinuation p0);

        /// <summary>
        /// timeoutMs is a Java int, so its largest value is 2147483647 ms, about 24.8 days; the
        /// continuation comes last as p2.
        /// </summary>
        [Register ("writeValueNoResponseAsync", "([BILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetWriteValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        Java.Lang.Object WriteValueNoResponseAsync (byte[] data, int timeoutMs, IContinuation p2);
    }
}
