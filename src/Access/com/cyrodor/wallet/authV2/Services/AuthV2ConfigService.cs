/*
 * Lazily resolves the platform implementation of IAuthV2Config through Xamarin.Forms
 * DependencyService and keeps it in a static field for every later call.
 */
using System;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;

namespace com.cyrodor.wallet.authV2.Services
{
    /// <summary>
    /// Main Access service class <see cref="IAccess"/>
    /// </summary>
    internal class AuthV2ConfigService
    {
        static readonly Object LOCK = new object ();
        private static IAuthV2Config iAuthV2Config = null;

        /// <summary>
        /// Gets the main service instance.
        /// </summary>
        /// <value>
        /// The main.
        /// </value>
        public static IAuthV2Config Main => GetMainService ();

        private static IAuthV2Config GetMainService ()
        {
            // After the first successful lookup, callers return here without touching the lock.
            if (iAuthV2Config != null) {
                return iAuthV2Config;
            }

            lock (LOCK) {
                // Re-checked inside the lock so that concurrent first callers do not each run the
                // lookup.
                if (iAuthV2Config == null) {
                    iAuthV2Config = DependencyService.Get<IAuthV2Config> ();
                }

                // A null result is left uncached, so a call after the platform registers its
                // implementation can still succeed.
                if (iAuthV2Config == null) {
                    throw new Exception ("Must call cyrodor.access.Assembly.Init() before using this service");
                }
            }

            return iAuthV2Config;
        }
    }
}
