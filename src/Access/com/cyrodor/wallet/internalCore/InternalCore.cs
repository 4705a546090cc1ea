/*
 * Returns the registered platform service for the exact interface type requested, fetched from its
 * lazily resolved holder.
 */
using System;

using com.cyrodor.wallet.internalCore.Services;
using com.cyrodor.wallet.internalCore.Services.Contracts;

namespace com.cyrodor.wallet.internalCore
{
    public class InternalCore
    {
        public static T @get<T>() where T : IInternalCore
        {

            var type = typeof(T);
            if (type == typeof(IWalletService))
            {
                return (T)(object)WalletService.Main;
            }
            else if (type == typeof(IInternalCoreConfig))
            {
                return (T)(object)InternalCoreConfigService.Main;
            }
            else
            {
                // Comparison is by exact type, so any other T, even one deriving from these
                // interfaces, lands here.
                throw new Exception("not support");
            }
        }

    }
}
