#pragma warning disable 1591

namespace Com.Cyrodor.Secure {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.secure']/interface[@name='STRiskCallback']"
	[global::Android.Runtime.Register ("com/cyrodor/secure/STRiskCallback", "", "Com.Cyrodor.Secure.ISTRiskCallbackInvoker")]
	public partial interface ISTRiskCallback : global::Android.Runtime.IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure']/interface[@name='STRiskCallback']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[global::Android.Runtime.Register ("onEvent", "(Lorg/json/JSONObject;)V", "GetOnEvent_Lorg_json_JSONObject_Handler:Com.Cyrodor.Secure.ISTRiskCallbackInvoker, com.cyrodor.Access.share.binding.Android")]
		void OnEvent (global::Org.Json.JSONObject? p0);
	}

}
