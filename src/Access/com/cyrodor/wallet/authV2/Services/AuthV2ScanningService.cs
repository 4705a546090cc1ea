/*
 * Lazily resolves the platform implementation of IAuthV2Scanning through Xamarin.Forms
 * DependencyService and caches it statically for every later call.
 */
using System;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;

namespace com.cyrodor.wallet.authV2.Services
{
    /// <summary>
    /// Main Access service class <see cref="IAccess"/>
    /// </summary>
    internal class AuthV2ScanningService
    {
        static readonly Object LOCK = new object ();
        private static IAuthV2Scanning _v2Scanning = null;

        /// <summary>
        /// Gets the main service instance.
        /// </summary>
        /// <value>
        /// The main.
        /// </value>
        public static IAuthV2Scanning Main => GetMainService ();

        private static IAuthV2Scanning GetMainService ()
        {
            // After the first successful lookup, callers return here without entering the lock.
            if (_v2Scanning != null) {
                return _v2Scanning;
            }

            lock (LOCK) {
                // Checked again under the lock, so threads racing past the first check resolve the
                // service only once.
                if (_v2Scanning == null) {
                    _v2Scanning = DependencyService.Get<IAuthV2Scanning> ();
                }

                // A null lookup is left uncached, so a call made after the implementation is
                // registered can still succeed.
                if (_v2Scanning == null) {
                    throw new Exception ("Must call cyrodor.access.Assembly.Init() before using this service");
                }
            }

            return _v2Scanning;
        }
    }
}
