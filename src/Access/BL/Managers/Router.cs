using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Hands a deep link to the manager that processes it.
    /// </summary>
    public class Router
    {
        /// <summary>
        /// A deep link handed to the app: its data. (Nested: an Intent in com.cyrodor.Access.Models
        /// would clash with Android.Content.Intent in the Android part's files.)
        /// </summary>
        public class Intent
        {
            public string Data { get; set; }
        }

        static readonly Router instance = new Router();

        public static Router Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The link's data becomes the activation link that AuthenticateManager holds (its
        /// OpenFromUrlData), so IsDeepLinkProcessing tells that it is being processed.
        /// </summary>
        public void RouteDeepLink(Intent intent)
        {
            if (intent == null || string.IsNullOrEmpty(intent.Data))
            {
                return;
            }
            var auth = ManagerRegistry.Authentication;
            auth.OpenFromUrlData = intent.Data;
            auth.OpenFromUrlType = LinkType.Active;
        }
    }
}
