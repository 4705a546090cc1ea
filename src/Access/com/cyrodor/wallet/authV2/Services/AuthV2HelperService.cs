/*
 * Lazily resolves the platform implementation of IAuthV2Helper through Xamarin.Forms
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
    internal class AuthV2HelperService
    {
        static readonly Object LOCK = new object ();
        private static IAuthV2Helper iAuthV2Helper = null;

        /// <summary>
        /// Gets the main service instance.
        /// </summary>
        /// <value>
        /// The main.
        /// </value>
        public static IAuthV2Helper Main => GetMainService ();

        private static IAuthV2Helper GetMainService ()
        {
            // Once the instance is cached, this fast path skips the lock entirely.
            if (iAuthV2Helper != null) {
                return iAuthV2Helper;
            }

            lock (LOCK) {
                // Re-checked inside the lock so that concurrent first callers perform the lookup
                // only once.
                if (iAuthV2Helper == null) {
                    iAuthV2Helper = DependencyService.Get<IAuthV2Helper> ();
                }

                // A null lookup is not cached, so a call made after the implementation is
                // registered can still succeed.
                if (iAuthV2Helper == null) {
                    throw new Exception ("Must call cyrodor.access.Assembly.Init() before using this service");
                }
            }

            return iAuthV2Helper;
        }
    }
}
