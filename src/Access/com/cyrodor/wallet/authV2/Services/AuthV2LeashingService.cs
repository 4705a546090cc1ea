/*
 * Lazily resolves the platform implementation of IAuthV2Leashing through Xamarin.Forms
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
    internal class AuthV2LeashingService
    {
        static readonly Object LOCK = new object ();
        private static IAuthV2Leashing _v2Leashing = null;

        /// <summary>
        /// Gets the main service instance.
        /// </summary>
        /// <value>
        /// The main.
        /// </value>
        public static IAuthV2Leashing Main => GetMainService ();

        private static IAuthV2Leashing GetMainService ()
        {
            // After the first successful lookup, callers return here without taking the lock.
            if (_v2Leashing != null) {
                return _v2Leashing;
            }

            lock (LOCK) {
                // Checked again under the lock, so threads racing past the first check resolve the
                // service only once.
                if (_v2Leashing == null) {
                    _v2Leashing = DependencyService.Get<IAuthV2Leashing> ();
                }

                // A failed lookup stays uncached, so a later call after the platform registers its
                // implementation can still succeed.
                if (_v2Leashing == null) {
                    throw new Exception ("Must call cyrodor.access.Assembly.Init() before using this service");
                }
            }

            return _v2Leashing;
        }
    }
}
