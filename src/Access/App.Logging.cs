using System.Threading.Tasks;
using Cyteno.Core.Services;

namespace com.cyrodor.Access
{
    public partial class App
    {
        /// <summary>
        /// Sets the app's and the SDKs' logging to this level (the sign-in pages restore a
        /// remembered session's level through it).
        /// </summary>
        public Task EnableDebugLog(LogLevel logLevel)
        {
            return InitLogging(logLevel);
        }
    }
}
