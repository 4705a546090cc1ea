using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/interface[@name='IUpdateFirmwareDelegate']"
	[Register ("com/cyrodor/swdk/auth/v2/entities/adapter/IUpdateFirmwareDelegate", "", "Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegateInvoker")]
	public partial interface IUpdateFirmwareDelegate : IJavaObject, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/interface[@name='IUpdateFirmwareDelegate']/method[@name='updateProgressEvent' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("updateProgressEvent", "(I)V", "GetUpdateProgressEvent_IHandler:Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void UpdateProgressEvent (int percent);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/interface[@name='IUpdateFirmwareDelegate']/method[@name='updateStateEvent' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.adapter.enums.DfuState']]"
		[Register ("updateStateEvent", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;)V", "GetUpdateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_Handler:Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void UpdateStateEvent (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState state);

	}
}
