using AccessUtilities;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The App's services as the message builders reach them (AuthenticationResultExtension): the
    /// translator is the session's (SessionState.GetConnectionState).
    /// </summary>
    public class Locator
    {
        private static Locator iInstance;

        public static Locator GetInstance()
        {
            return iInstance ?? (iInstance = new Locator());
        }

        public ITranslator GetTranslate()
        {
            return SessionState.GetInstance().GetConnectionState();
        }
    }
}
