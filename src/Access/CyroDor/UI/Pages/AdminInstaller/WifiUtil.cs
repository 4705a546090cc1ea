using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    /// <summary>
    /// Waits for a reader to get its Wi-Fi MAC address after its keys were programmed.
    /// </summary>
    public static class WifiUtil
    {
        private static readonly TimeSpan MAX_WAIT = TimeSpan.FromSeconds(60);
        private static readonly Regex MAC_ADDRESS = new Regex("^([0-9A-Fa-f]{2}[:-]?){5}[0-9A-Fa-f]{2}$");

        /// <summary>
        /// What one wait gave: the reader stored with a valid MAC address since the wait started,
        /// or isCancel when the wait was cancelled or ran out.
        /// </summary>
        public class MacAddressResult
        {
            public bool isCancel { get; set; }
            public Reader result { get; set; }
        }

        /// <summary>
        /// Looks every second, for at most a minute, for a reader of the local store updated since
        /// the wait started with a valid Wi-Fi MAC address (and, unless waitingOnlyMacAddress, a
        /// successful Wi-Fi read).
        /// </summary>
        public static async Task<MacAddressResult> LoopWaitingValidMacAddress(LoadingTextEventArg arg, bool waitingOnlyMacAddress = false)
        {
            var token = arg?.cancellationToken ?? default(System.Threading.CancellationToken);
            var started = DateTime.Now;
            while (!token.IsCancellationRequested && DateTime.Now - started < MAX_WAIT)
            {
                var reader = global::Platform.ManagerRegistry.Readers
                    .GetAll(r => r.UpdatedDate >= started.Ticks && isValidMacAddress(r.WifiMacAddress) && (waitingOnlyMacAddress || r.WifiReadSuccess))
                    .FirstOrDefault();
                if (reader != null)
                {
                    return new MacAddressResult() { result = reader };
                }
                await Task.Delay(1000);
            }
            return new MacAddressResult() { isCancel = true };
        }

        private static bool isValidMacAddress(string mac)
        {
            return !string.IsNullOrEmpty(mac) && MAC_ADDRESS.IsMatch(mac) && mac.Any(c => c != '0' && c != ':' && c != '-');
        }
    }
}
