/*
 * Resolves each auth V2 service interface to its platform singleton through the service holder
 * classes. get is the single entry point. The instance method reads the current stack trace first,
 * then returns the platform util's result.
 */
using System;
using com.cyrodor.wallet.authV2.Services;
using com.cyrodor.wallet.authV2.Services.Contracts;

namespace com.cyrodor.wallet.authV2
{
    public class AuthV2
    {
        /// <summary>
        /// Compares typeof(T) by exact equality, so asking for IAuthV2 itself, or for any interface
        /// not listed below, ends in the "not support" exception.
        /// </summary>
        public static T get<T>() where T : IAuthV2
        {
            var type = typeof(T);

            if (type == typeof(IAuthV2Util))
                return (T)(AuthV2Util.Main);
            if (type == typeof(IAuthV2Config))
                return (T)(AuthV2ConfigService.Main);
            if (type == typeof(IAuthV2Helper))
                return (T)(AuthV2HelperService.Main);
            if (type == typeof(IAuthV2DesfireManager))
                return (T)(AuthV2DesfireManager.Main);
            if (type == typeof(IAuthV2Leashing))
                return (T)(AuthV2LeashingService.Main);
            if (type == typeof(IAuthV2Scanning))
                return (T)(AuthV2ScanningService.Main);
            if (type == typeof(IAuthV2Beacon))
                return (T)(AuthV2BeaconService.Main);
            if (type == typeof(IAuthV2Management))
                return (T)(AuthV2ManagementService.Main);

            throw new Exception("not support");
        }

        public string callObfuscatedFunction()
        {
            privateObfuscatedFunction();

            return get<IAuthV2Util>().callObfuscatedFunction();
        }

        /// <summary>
        /// Returns the current call stack as text.
        /// </summary>
        private string privateObfuscatedFunction()
        {
            return new System.Diagnostics.StackTrace().ToString();
        }
    }
}
