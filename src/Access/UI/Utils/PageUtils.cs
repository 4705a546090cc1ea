using System;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// Page helpers of the reader service pages.
    /// </summary>
    public static class PageUtils
    {
        private const string TAG = nameof(PageUtils);

        /// <summary>
        /// The reader as the server holds it now (looked up by its serial number); null when the
        /// sync failed.
        /// </summary>
        public static async Task<Reader> syncSensor(Reader reader)
        {
            try
            {
                return await ServiceLocator.get<IReaderService>().fetchBySerial(reader.Serial, reader);
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "syncSensor", e);
                return null;
            }
        }

        /// <summary>
        /// The reader's syncing with the server (syncSensor): the reader as the server holds it,
        /// null when the sync failed.
        /// </summary>
        public static Task<Reader> getSyncing(this Reader reader)
        {
            return syncSensor(reader);
        }

        /// <summary>
        /// Runs the handler as the page's bound events do (Events.Bound): the page's listener gets
        /// the failure.
        /// </summary>
        public static Task Bound(Func<Task> handler, AccessUtilities.IExceptionListener listener)
        {
            return Events.Bound(args => handler(), listener);
        }
    }
}
