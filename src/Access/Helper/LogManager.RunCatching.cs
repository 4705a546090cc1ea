using System;
using System.Threading.Tasks;

namespace com.cyrodor.Access.Helper
{
    public static partial class LogManager
    {
        /// <summary>
        /// Runs the block and hands its failure on instead of throwing it (used by LoginPage): a
        /// cancelled run goes to onCancelled (the callers throw it on, so a cancelled loading
        /// stops the flow), any other failure to onError, whose value is returned.
        /// </summary>
        public static async Task<T> runCatching<T>(Action<Exception> onCancelled, Func<Exception, T> onError, Func<Task<T>> block)
        {
            try
            {
                return await block();
            }
            catch (OperationCanceledException ex)
            {
                onCancelled(ex);
                return default(T);
            }
            catch (Exception ex)
            {
                return onError(ex);
            }
        }
    }
}
