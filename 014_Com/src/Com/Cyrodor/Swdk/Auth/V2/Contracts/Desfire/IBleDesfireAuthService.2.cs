using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IBleDesfireAuthService']"
	[Register ("com/cyrodor/swdk/auth/v2/contracts/desfire/IBleDesfireAuthService", "", "Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthServiceInvoker")]
	public partial interface IBleDesfireAuthService : IDesfireAuthService {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IBleDesfireAuthService']/method[@name='getAuthenticator' and count(parameter)=0]"
		new global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer Authenticator {
			// This redeclares Authenticator from IDesfireAuthService with "new" and registers it
			// against this interface's own invoker. That way a call through IBleDesfireAuthService
			// dispatches via the BLE invoker. The JNI signature must stay identical to the base
			// declaration, because Java sees a single getAuthenticator method. The result is
			// declared non-nullable, so a null from Java would break that contract.
			[Register ("getAuthenticator", "()Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer;", "GetGetAuthenticatorHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IBleDesfireAuthService']/method[@name='processResponse' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("processResponse", "([B)[B", "GetProcessResponse_arrayBHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		byte[] ProcessResponse (byte[]? apdu);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IBleDesfireAuthService']/method[@name='setDelegate' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.desfire.contracts.IDesfireDelegate']]"
		[Register ("setDelegate", "(Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)V", "GetSetDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_Handler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		new void SetDelegate (global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate? @delegate);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IBleDesfireAuthService']/method[@name='wrapWriteCmdApdu' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("wrapWriteCmdApdu", "([B)[B", "GetWrapWriteCmdApdu_arrayBHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IBleDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		byte[] WrapWriteCmdApdu (byte[]? apdu);

	}
}
