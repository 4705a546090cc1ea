using AccessUtilities;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// Hands the pages the runner their background work goes through (used by BaseParamsPage):
    /// the app's UI (IAppUi), whose RunnerHelperAsync runs the work and hands a failure to the
    /// listener. Null while no UI is set (SessionState).
    /// </summary>
    public class RunnerProvider
    {
        private static readonly RunnerProvider sInstance = new RunnerProvider();

        public static RunnerProvider GetInstance()
        {
            return sInstance;
        }

        public IAppUi GetRunner()
        {
            return SessionState.GetInstance().GetPrimaryCredentials();
        }
    }
}
