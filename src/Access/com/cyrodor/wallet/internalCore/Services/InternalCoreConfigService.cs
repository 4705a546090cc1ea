/*
 * Lazily resolves the platform's IInternalCoreConfig implementation from the Xamarin.Forms
 * DependencyService and caches it in a static field shared by all callers.
 */
using System;
using Xamarin.Forms;
using com.cyrodor.wallet.internalCore.Services.Contracts;

namespace com.cyrodor.wallet.internalCore.Services
{
    class InternalCoreConfigService
    {
        static IInternalCoreConfig iInternalCoreConfig;
        static readonly object LOCK = new object();

		public static IInternalCoreConfig Main
        {
            get
            {
                // Fast path without taking the lock once the instance is cached.
                if (iInternalCoreConfig != null)
                {
                    return iInternalCoreConfig;
                }

                lock (LOCK)
                {
                    if (iInternalCoreConfig == null)
                    {
                        iInternalCoreConfig = DependencyService.Get<IInternalCoreConfig>();
                    }

                    // A failed lookup leaves the field null, so each access retries resolution and
                    // throws until an implementation has been registered.
                    if (iInternalCoreConfig == null)
                    {
                        throw new Exception("Must call cyrodor.access.Assembly.Init() before using this service");
                    }
                }

                return iInternalCoreConfig;
            }
        }
    }
}
