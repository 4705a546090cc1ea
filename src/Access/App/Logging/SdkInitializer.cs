using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace App.Logging
{
    /// <summary>
    /// Starts the SDK's credential scanning through the app's leashing manager; a reset stops
    /// every running mode first.
    /// </summary>
    public class SdkInitializer
    {
        private static SdkInitializer instance;

        public static SdkInitializer GetInstance()
        {
            if (instance == null)
                instance = new SdkInitializer();
            return instance;
        }

        public async Task InitializeSDK(bool resetTracker, bool resetModes, Action<ErrorCodes, string> onStartError, Action<ErrorCodes, string> onStopError)
        {
            if (resetModes)
            {
                await global::AccessControl.LeashingManager.StopAllMode(onStopError);
            }

            await global::AccessControl.LeashingManager.StartScanningMode(false, false, onStartError);
        }
    }
}
