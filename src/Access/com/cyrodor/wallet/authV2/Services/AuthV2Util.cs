/*
 * Lazily resolves the platform implementation of IAuthV2Util through Xamarin.Forms
 * DependencyService and keeps it in a static field for all later calls.
 */
using System;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;

namespace com.cyrodor.wallet.authV2.Services
{
    /// <summary>
    /// Main Access service class <see cref="IAccess"/>
    /// </summary>
    internal class AuthV2Util
    {
        private static IAuthV2Util iAuthV2Util = null;

        /// <summary>
        /// Gets the main service instance.
        /// </summary>
        /// <value>
        /// The main.
        /// </value>
        public static IAuthV2Util Main => GetMainService();

        static readonly Object LOCK = new object();

        private static IAuthV2Util GetMainService()
        {
            // Once the instance is cached, this fast path returns it without the lock.
            if (iAuthV2Util != null)
            {
                return iAuthV2Util;
            }

            lock (LOCK)
            {
                // Re-checked inside the lock so that concurrent first callers perform the lookup
                // only once.
                if (iAuthV2Util == null)
                {
                    iAuthV2Util = DependencyService.Get<IAuthV2Util>();
                }

                // A failed lookup is not cached, so a later call after the platform registers its
                // implementation can still succeed.
                if (iAuthV2Util == null)
                {
                    throw new Exception("Must call cyrodor.access.Assembly.Init() before using this service");
                }
            }

            return iAuthV2Util;
        }
    }
}
