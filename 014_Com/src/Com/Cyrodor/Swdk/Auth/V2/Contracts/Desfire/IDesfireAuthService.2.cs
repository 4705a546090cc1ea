using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDesfireAuthService']"
	[Register ("com/cyrodor/swdk/auth/v2/contracts/desfire/IDesfireAuthService", "", "Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthServiceInvoker")]
	public partial interface IDesfireAuthService : IJavaObject, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDesfireAuthService']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void Close ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDesfireAuthService']/method[@name='getAuthenticator' and count(parameter)=0]"
		global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireReducer Authenticator {
			// The getter's JNI signature "()Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer;"
			// is shared with the redeclaration in IBleDesfireAuthService. If either one changes,
			// both must change together. Close, ProcessCommand and SetDelegate all dispatch
			// through IDesfireAuthServiceInvoker. ProcessCommand accepts a nullable APDU array but
			// declares a non-null byte array result. The delegate passed to SetDelegate is
			// nullable.
			[Register ("getAuthenticator", "()Lcom/cyrodor/swdk/desfire/contracts/IDesfireReducer;", "GetGetAuthenticatorHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDesfireAuthService']/method[@name='processCommand' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("processCommand", "([B)[B", "GetProcessCommand_arrayBHandler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		byte[] ProcessCommand (byte[]? apdu);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.contracts.desfire']/interface[@name='IDesfireAuthService']/method[@name='setDelegate' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.desfire.contracts.IDesfireDelegate']]"
		[Register ("setDelegate", "(Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)V", "GetSetDelegate_Lcom_cyrodor_swdk_desfire_contracts_IDesfireDelegate_Handler:Com.Cyrodor.Swdk.Auth.V2.Contracts.Desfire.IDesfireAuthServiceInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void SetDelegate (global::Com.Cyrodor.Swdk.Desfire.Contracts.IDesfireDelegate? @delegate);

	}
}
