/*
 * Turns the nearest reader's smoothed signal strength into tap-in decisions and starts credential
 * authentication. One authentication task is held so a new one starts only after the last
 * completes. The tap-out flag and last tap-in time carry state between calls.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Messages;
using Platform;
using Cyteno.Core.Services;

namespace AccessControl {
    public class PkiAuthenticator {
        private const string PKI_HANDLER = "PkiHandler";

        private Task _pkiTask = Task.CompletedTask;
        private bool isTapOutAttempted = false;
        private DateTime lastTapIn = DateTime.MinValue;

        public async Task<bool> HandlePkiAuthenticating (BluetoothPeripheralEntry nearest, OpenDoorType type) {
          if (Configuration.Get().OpenAuto) {
            var benchmark = await ManagerRegistry.BuildingAccesses.GetBAToOpenDoor(nearest.AssignedReader, OpenDoorType.Manual, false, false);
            // With auto-open set, authentication starts only when a manual-open building access
            // exists and no earlier task is still running.
            if (benchmark != null && _pkiTask.IsCompleted) {
              _pkiTask = AccessUtilities.DoorAccessService.FilterCredentialsAndAuthenticate(nearest.AssignedReader, type);
            }
          }
          
          double smoothedRssi = nearest.AssignedReader.AverageRssi(500, 500, null);
          Log.Debug(LogMessages.cx(), $"HandlePkiAuthenticating: {smoothedRssi} - Threshold: {Configuration.Get().TapIn}");
          

          // Until a tap-out is registered, a strong signal counts as still tapped in, so the
          // device must first drop below TapOut.
          if (!isTapOutAttempted && smoothedRssi > Configuration.Get().TapOut) {
            Log.Debug(LogMessages.cx(), "Tapping out 3 - NOT DONE");
            return false;
          } else if (smoothedRssi < Configuration.Get().TapOut) {
            // Tap-out is armed only after more than 1000 ms since the last tap-in: a drop 600 ms
            // after a tap-in leaves the flag unset.
            var now = DateTime.UtcNow;
            var timeElapsed = (now.Subtract(lastTapIn));
            if (timeElapsed.TotalMilliseconds> 1000)
              isTapOutAttempted = true;
            return false;
          } else if (isTapOutAttempted && smoothedRssi > Configuration.Get().TapIn) {
            lastTapIn = DateTime.UtcNow;
            isTapOutAttempted = false;
            if (_pkiTask.IsCompleted) {
              Log.Debug(LogMessages.cx(), "Tapping in 1");
              
              _pkiTask = AccessUtilities.DoorAccessService.FilterCredentialsAndAuthenticate(nearest.AssignedReader, OpenDoorType.Auto);
              return true;
            }

            // Still returns true: the HF link is closed with a tap-out event instead of starting a
            // second authentication.
            Log.Debug(LogMessages.cx(), "Tapping out 1 - Pki working on another, disconnecting");
            await ManagerRegistry.Readers.DisconnectHf(AccessEvent.TapOut);
            return true;
          }

          return false;
        }
        
    }
}
