using System;
using System.Threading;
using System.Threading.Tasks;
using AccessUtilities;
using Platform;

namespace com.cyrodor.Access.Utils
{
    /// <summary>
    /// Small helpers of the pages (used by the credential page and the inline section), each
    /// handing on to the layer that does the work.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Whether the phone is online, as the connectivity checker answers it.
        /// </summary>
        public static Task<bool> CheckInternet(CancellationToken cancellationToken)
        {
            return ConnectivityChecker.CheckInternet(cancellationToken);
        }

        /// <summary>
        /// Runs the function; a failure is shown through the app's UI service instead of being thrown.
        /// </summary>
        public static async Task PerformAlertAwareFunctionAsync(Func<Task> function)
        {
            try
            {
                await function();
            }
            catch (Exception ex)
            {
                await SessionState.GetInstance().GetPrimaryCredentials().ExceptionHandled(ex, true);
            }
        }
    }
}
