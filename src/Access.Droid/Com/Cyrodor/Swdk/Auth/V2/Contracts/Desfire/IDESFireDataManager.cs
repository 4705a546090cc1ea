/*
 * Binds a Java data-manager interface that builds on IAuthV2Base and exchanges two kinds of
 * records keyed by a 64-bit credential system id. GetBleData returns a single record or null,
 * while GetHceData returns a list typed as never null. SetHceData hands the Java side a list of
 * strings, which is converted to java.util.List at the boundary. SetDataGetter takes a Kotlin
 * Function1, a one-argument function object whose invoke method accepts and returns
 * java.lang.Object, so a C# callback must be wrapped in a Java-callable implementation. The long
 * id parameters map to the JNI J type, so the full 64-bit C# range passes through unchanged.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDESFireDataManager']"
	[Register ("com/cyrodor/swdk/auth/v2/contracts/desfire/IDESFireDataManager", "", "Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDESFireDataManagerInvoker")]
	public partial interface IDESFireDataManager : global::Com.Cyrodor.Swdk.Auth.V2.Base.IAuthV2Base {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDESFireDataManager']/method[@name='getBleData' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getBleData", "(J)Lcom/cyrodor/swdk/desfire/internal/model/BleDesfireData;", "GetGetBleData_JHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDESFireDataManagerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Com.Cyrodor.Swdk.Desfire.Internal.Model.BleDesfireData? GetBleData (long credentialSystemId);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDESFireDataManager']/method[@name='getHceData' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getHceData", "(J)Ljava/util/List;", "GetGetHceData_JHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDESFireDataManagerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::System.Collections.Generic.IList<global::Com.Cyrodor.Swdk.Desfire.Internal.Model.DesfireDataWrapper> GetHceData (long credentialSystemId);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDESFireDataManager']/method[@name='setDataGetter' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.functions.Function1']]"
		[Register ("setDataGetter", "(Lkotlin/jvm/functions/Function1;)V", "GetSetDataGetter_Lkotlin_jvm_functions_Function1_Handler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDESFireDataManagerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void SetDataGetter (global::Kotlin.Jvm.Functions.IFunction1? getter);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDESFireDataManager']/method[@name='setHceData' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register ("setHceData", "(Ljava/util/List;)V", "GetSetHceData_Ljava_util_List_Handler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDESFireDataManagerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void SetHceData (global::System.Collections.Generic.IList<string> data);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDESFireDataManager']/method[@name='isExistBleData' and count(parameter)=0]"
		bool IsExistBleData {
			// IsExistBleData is a get-only property bound to Java isExistBleData. Its ()Z
			// signature describes a no-argument method returning a Java boolean. There is no
			// setter, so the value can only be read.
			[Register ("isExistBleData", "()Z", "GetIsExistBleDataHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDESFireDataManagerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
			get;
		}

	}
}
