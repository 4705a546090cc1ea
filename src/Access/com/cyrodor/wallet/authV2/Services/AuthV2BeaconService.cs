/*
 * Lazily resolves the platform implementation of IAuthV2Beacon through Xamarin.Forms
 * DependencyService and caches it in a static field for all later calls.
 */
using System;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;

namespace com.cyrodor.wallet.authV2.Services
{
    /// <summary>
    /// Main Access service class <see cref="IAccess"/>
    /// </summary>
    internal class AuthV2BeaconService
    {
        static readonly Object LOCK = new object ();
        private static IAuthV2Beacon _v2Beacon = null;

        /// <summary>
        /// Gets the main service instance.
        /// </summary>
        /// <value>
        /// The main.
        /// </value>
        public static IAuthV2Beacon Main => GetMainService ();

        private static IAuthV2Beacon GetMainService ()
        {
            // Once the instance is cached, this fast path returns it without taking the lock.
            if (_v2Beacon != null) {
                return _v2Beacon;
            }

            lock (LOCK) {
                // Checked again under the lock, so that two threads racing past the first check
                // resolve the service only once.
                if (_v2Beacon == null) {
                    _v2Beacon = DependencyService.Get<IAuthV2Beacon> ();
                }

                // A failed lookup is not cached, so a later call made after registration can still
                // succeed.
                if (_v2Beacon == null) {
                    throw new Exception ("Must call cyrodor.access.Assembly.Init() before using this service");
                }
            }

            return _v2Beacon;
        }
    }
}
