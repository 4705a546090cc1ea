/*
 * Lazily resolves the platform implementation of IAuthV2DesfireManager through Xamarin.Forms
 * DependencyService and caches it statically for later calls.
 */
using System;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;

namespace com.cyrodor.wallet.authV2.Services
{
    /// <summary>
    /// Main Access service class <see cref="IAccess"/>
    /// </summary>
    internal class AuthV2DesfireManager
    {
        static readonly Object Lock = new object ();
        private static IAuthV2DesfireManager _instance = null;

        /// <summary>
        /// Gets the main service instance.
        /// </summary>
        /// <value>
        /// The main.
        /// </value>
        public static IAuthV2DesfireManager Main => GetMain ();

        private static IAuthV2DesfireManager GetMain ()
        {
            // Once the instance is cached, this returns it without entering the lock.
            if (_instance != null) {
                return _instance;
            }

            lock (Lock) {
                // Checked again under the lock, so threads racing past the first check resolve the
                // service only once.
                if (_instance == null) {
                    _instance = DependencyService.Get<IAuthV2DesfireManager> ();
                }

                // A missing registration is not remembered, so later calls retry the lookup.
                if (_instance == null) {
                    throw new Exception ("Must call cyrodor.access.Assembly.Init() before using this service");
                }
            }

            return _instance;
        }
    }
}
