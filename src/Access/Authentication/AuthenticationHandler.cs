/*
 * Keeps one lazily created authentication handler. Its closure responds to an authenticated event
 * by taking the result from the event arguments and publishing it through the inherited
 * PublishAuthenticationResult.
 */
namespace Authentication {
	public partial class AuthenticationHandler : App.Logging.AccessResultPublisher {
		private System.EventHandler<App.Logging.AuthenticatedEventArgs> authenticated;
		private static AuthenticationHandler instance;
		private AuthenticationHandler() {
			scopeName = GetType().Name;
		}
		public static AuthenticationHandler GetInstance() {
			if (instance == null) {
				instance = new AuthenticationHandler();
			}
			return instance;
		}
		private sealed class AuthenticationClosure {
			public AuthenticationHandler owner;
			public string methodName;
			internal void OnAuthenticated(object sender, App.Logging.AuthenticatedEventArgs args) {
				// owner must be set before the event fires. A null result is still published, and
				// it reports a failure.
				com.cyrodor.Access.Helper.Models.AuthenticationResult result = args.GetResult();
				owner.PublishAuthenticationResult(result, methodName);
			}
		}
	}
}
