namespace Authentication {
	/// <summary>
	/// Subscribing to and raising the authenticated event: each result raised while registered is
	/// published through the listener.
	/// </summary>
	public partial class AuthenticationHandler {
		private AuthenticationClosure registered;
		public void Register() {
			if (registered != null) {
				return;
			}
			registered = new AuthenticationClosure {
				owner = this,
				methodName = System.Reflection.MethodBase.GetCurrentMethod().Name
			};
			authenticated += registered.OnAuthenticated;
		}
		public void Unregister() {
			if (registered == null) {
				return;
			}
			authenticated -= registered.OnAuthenticated;
			registered = null;
		}
		public void OnAuthenticated(com.cyrodor.Access.Helper.Models.AuthenticationResult result) {
			authenticated?.Invoke(this, new App.Logging.AuthenticatedEventArgs(result));
		}
	}
}
