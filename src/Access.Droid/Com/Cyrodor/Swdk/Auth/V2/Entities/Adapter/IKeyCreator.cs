using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/interface[@name='IKeyCreator']"
	[Register ("com/cyrodor/swdk/auth/v2/entities/adapter/IKeyCreator", "", "Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreatorInvoker")]
	public partial interface IKeyCreator : IJavaObject, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/interface[@name='IKeyCreator']/method[@name='getKey-gd2BlFg' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("getKey-gd2BlFg", "(IIILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetGetKey_IIILkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreatorInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Java.Lang.Object GetKey (int keyVersion, uint beaconMajor, uint beaconMinor, global::Kotlin.Coroutines.IContinuation p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/interface[@name='IKeyCreator']/method[@name='updateConfigurationTime-gd2BlFg' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("updateConfigurationTime-gd2BlFg", "(JIILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetUpdateConfigurationTime_JIILkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreatorInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Java.Lang.Object UpdateConfigurationTime (long time, uint major, uint minor, global::Kotlin.Coroutines.IContinuation p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/interface[@name='IKeyCreator']/method[@name='updateSilentMode-gd2BlFg' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("updateSilentMode-gd2BlFg", "(IIILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetUpdateSilentMode_IIILkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreatorInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Java.Lang.Object UpdateSilentMode (int responseValue, uint major, uint minor, global::Kotlin.Coroutines.IContinuation p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/interface[@name='IKeyCreator']/method[@name='updateUniversalSupport-gd2BlFg' and count(parameter)=4 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("updateUniversalSupport-gd2BlFg", "(ZIILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetUpdateUniversalSupport_ZIILkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreatorInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Java.Lang.Object UpdateUniversalSupport (bool isSupportUniversal, uint major, uint minor, global::Kotlin.Coroutines.IContinuation p3);

	}
}
