/*
 * Binds a Java interface, building on IAuthV2Base, whose members pass APDU byte arrays and
 * timeouts and expose a current data service. Most members follow the Kotlin suspend-function
 * calling convention: each takes a trailing IContinuation and returns a Java.Lang.Object. That
 * object is either the finished result or the coroutine-suspended marker; in the second case, the
 * real result arrives later through the continuation's resumeWith. A C# caller must therefore
 * supply its own IContinuation and check the returned value for that marker before using it. The
 * long timeout parameters map to JNI J and the byte arrays to [B. RunCoroutine takes a Kotlin
 * Function1 instead of a continuation, so it is an ordinary void call that does not suspend.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IApduDataExchanger']"
	[Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IApduDataExchanger", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchangerInvoker")]
	public partial interface IApduDataExchanger : global::Com.Cyrodor.Swdk.Auth.V2.Base.IAuthV2Base {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IApduDataExchanger']/method[@name='readCommandApdu' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='kotlin.coroutines.Continuation']]"
		[Register ("readCommandApdu", "(JLkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetReadCommandApdu_JLkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchangerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Java.Lang.Object ReadCommandApdu (long timeoutMs, global::Kotlin.Coroutines.IContinuation p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IApduDataExchanger']/method[@name='runCoroutine' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.functions.Function1']]"
		[Register ("runCoroutine", "(Lkotlin/jvm/functions/Function1;)V", "GetRunCoroutine_Lkotlin_jvm_functions_Function1_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchangerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void RunCoroutine (global::Kotlin.Jvm.Functions.IFunction1? action);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IApduDataExchanger']/method[@name='sendInitPackage' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='kotlin.coroutines.Continuation']]"
		[Register ("sendInitPackage", "([BLkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetSendInitPackage_arrayBLkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchangerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Java.Lang.Object SendInitPackage (byte[]? initPackage, global::Kotlin.Coroutines.IContinuation p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IApduDataExchanger']/method[@name='sendResponseApdu' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='long'] and parameter[3][@type='kotlin.coroutines.Continuation']]"
		[Register ("sendResponseApdu", "([BJLkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetSendResponseApdu_arrayBJLkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchangerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Java.Lang.Object SendResponseApdu (byte[]? responseApdu, long timeoutMs, global::Kotlin.Coroutines.IContinuation p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IApduDataExchanger']/method[@name='startService' and count(parameter)=1 and parameter[1][@type='kotlin.coroutines.Continuation']]"
		[Register ("startService", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetStartService_Lkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchangerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Java.Lang.Object StartService (global::Kotlin.Coroutines.IContinuation p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IApduDataExchanger']/method[@name='stopService' and count(parameter)=1 and parameter[1][@type='kotlin.coroutines.Continuation']]"
		[Register ("stopService", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetStopService_Lkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchangerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Java.Lang.Object StopService (global::Kotlin.Coroutines.IContinuation p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IApduDataExchanger']/method[@name='getCurrentDataService' and count(parameter)=0]"
		global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService CurrentDataService {
			// Bound to Java getCurrentDataService, a no-argument method returning
			// IPelririoDataService. Unlike the suspend members, it needs no continuation and
			// returns its value directly. Its type is declared non-nullable.
			[Register ("getCurrentDataService", "()Lcom/cyrodor/swdk/auth/v2/internal/ble/adapter/IPelririoDataService;", "GetGetCurrentDataServiceHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IApduDataExchangerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
			get;
		}

	}
}
