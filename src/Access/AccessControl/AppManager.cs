/*
 * Decides which Bluetooth mode the app runs in: scanning, beacon advertising, connection and
 * leashing, held in a single shared instance. Page changes, background/foreground moves and
 * Bluetooth power events each pick a target ConnectionState. They pass it to ApplyState, which
 * switches the devices from LeashingManager on or off and records the result in CurrentState.
 * IsAppActive and isStateRunning are gates checked first: while the app is inactive or a power-off
 * has frozen the state, requests are logged and dropped.
 */
using com.cyrodor.Access.Models;
using Platform;
using System;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace AccessControl
{
    public class AppManager
    {
        /// <summary>
        /// Single shared instance, created lazily by GetInstance; the constructor is private.
        /// </summary>
        static AppManager app;
        /// <summary>
        /// Starts at CBeacon and is only changed by ApplyState, or by BlePowerOff when asked to
        /// reset.
        /// </summary>
        ConnectionState currentState = ConnectionState.CBeacon;
        readonly string TAG = "StateMachine";
        /// <summary>
        /// While true, ApplyState returns at once; BlePowerOff sets it from isNoChangeState and
        /// BlePowerOn clears it.
        /// </summary>
        private bool isStateRunning = false;
        private bool isAppActive = false;
        /// <summary>
        /// One-slot semaphore taken only by EnterBackground and EnterForeground, so those two
        /// transitions run one at a time.
        /// </summary>
        SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        private AppManager()
        {

        }
        /// <summary>
        /// The target follows from the page kind and configuration flags. For example, a wallet
        /// page with neither leashing nor hybrid mode gives CBeacon. Another page with only
        /// leashing on starts leashing, unless isCentralModeOnly is true, which gives CBeacon.
        /// </summary>
        public async Task ChangeAppStateBelongPage(bool isWalletOrInstallerPage, bool isCentralModeOnly)
        {
            if (IsAppActive == false)
            {
                Log.Debug(TAG, "[Modes]ChangeAppStateBelongPage:Current state not running!");
                return;
            }

            if (isWalletOrInstallerPage)
            {
                if (Configuration.Get().LeashingMode || Configuration.Get().HybridMode)
                {
                    Log.Debug(TAG, "[Modes]ChangeAppStateBelongPage:State request is Both!");
                    await ChangeAppState(ConnectionState.BothScanning);
                }
                else
                {
                    Log.Debug(TAG, "[Modes]ChangeAppStateBelongPage:State request is BOTH");
                    await ChangeAppState(ConnectionState.CBeacon);
                }
            }
            else
            {
                if (Configuration.Get().HybridMode)
                {
                    Log.Debug(TAG, "[Modes]ChangeAppStateBelongPage:State request is Both!");
                    await ChangeAppState(ConnectionState.BothScanning);
                }
                else if (Configuration.Get().LeashingMode && !isCentralModeOnly)
                {
                    Log.Debug(TAG, "[Modes]ChangeAppStateBelongPage:State request is LeashingMode!");
                    // This branch does not go through ChangeAppState, so CurrentState is not
                    // updated here.
                    await LeashingManager.WaitForStartingLeashingMode(false);
                }
                else
                {
                    Log.Debug(TAG, "[Modes]ChangeAppStateBelongPage:State request is BOTH");
                    await ChangeAppState(ConnectionState.CBeacon);
                }
            }
        }
        public async Task ChangeAppState(ConnectionState newState)
        {
            // A request equal to the current state is only logged; a different one may still be
            // dropped by ApplyState's gates.
            if (newState != CurrentState)
            {
                await ApplyState(newState);
            }
            else
            {
                Log.Debug(TAG, $"[Modes]ChangeAppState:Already state is {CurrentState}");
            }
        }

        public async Task TurnScanningAndBeaconOff()
        {
            // Scanning always goes off; the beacon stays on when AutoStartBaseOnLocation is set.
            await LeashingManager.GetScanningDevice().Off();
            if (!Configuration.Get().AutoStartBaseOnLocation)
                await LeashingManager.GetBeaconDevice().Off();
        }

        private async Task CheckPKIProcessFinish()
        {
            // Outside Android, a connected PKI reader leaves scanning and beacon as they are;
            // otherwise both are turned off.
            if (Device.RuntimePlatform != Device.Android && ManagerRegistry.Readers.PKIReaderConnected != null)
            {
                return;
            }
            await TurnScanningAndBeaconOff();
        }

        public async Task EnterBackground()
        {
            try
            {
                await semaphore.WaitAsync();
                // Hybrid mode or ShakeBackground keeps full BothScanning while in the background.
                if (CurrentState == ConnectionState.BothScanning && !Configuration.Get().HybridMode && !Configuration.Get().ShakeBackground)
                {
                    await ChangeAppState(ConnectionState.BothScanningBackground);
                }
            }
            finally
            {
                semaphore.Release();
            }
        }

        public async Task EnterForeground()
        {
            try
            {
                await semaphore.WaitAsync();
                // Only the background variant is undone; any other state is left as it is.
                if (CurrentState == ConnectionState.BothScanningBackground)
                {
                    await ChangeAppState(ConnectionState.BothScanning);
                }
            }
            finally
            {
                semaphore.Release();
            }
        }

        public async Task BlePowerOn(ConnectionState state = ConnectionState.CurrentState)
        {
            // Clears the freeze left by BlePowerOff. The default sentinel reapplies the state held
            // before power was lost.
            isStateRunning = false;
            await ApplyState(state);
        }

        public async Task BlePowerOff(bool isResetCurrentStatus = false, bool isNoChangeState = false)
        {
            // With isNoChangeState true, every ApplyState call is ignored until BlePowerOn.
            isStateRunning = isNoChangeState;
            await TurnScanningAndBeaconOff();
            await LeashingManager.GetConnectionDevice().Off();

            // After a reset, a later BlePowerOn with the default argument comes back in CBeacon.
            if (isResetCurrentStatus)
                CurrentState = ConnectionState.CBeacon;
        }

        public async Task ApplyState(ConnectionState newState = ConnectionState.CurrentState)
        {
            if (isStateRunning)
            {
                Log.Debug(TAG, $"[Modes]ApplyState: Current state is running, ignored!");
                return;
            }
            else if (IsAppActive)
            {
                ConnectionState previousState = CurrentState;
                ConnectionState state;
                try
                {
                    Log.Debug(TAG, $"[Modes]ApplyState:Request {newState}, current state is {CurrentState}");
                    // ConnectionState.CurrentState is a sentinel meaning "reapply whatever is
                    // recorded now".
                    if (newState == ConnectionState.CurrentState)
                    {
                        state = CurrentState;
                    }
                    else
                    {
                        state = newState;
                    }

                    // Beacon mode: scanning and beacon on, connection off.
                    if (state == ConnectionState.CBeacon)
                    {
                        CurrentState = state;

                        await LeashingManager.GetScanningDevice().On();
                        await LeashingManager.GetBeaconDevice().On();
                        await LeashingManager.GetConnectionDevice().Off();
                    }
                    else if (state == ConnectionState.OnlyScanning || state == ConnectionState.BothScanningBackground)
                    {
                        // The state is recorded before the device calls so that the catch block
                        // can restore the previous value. The beacon is kept on when starting on
                        // location; scanning then goes off in every case and leashing starts.
                        CurrentState = state;
                        if (Configuration.Get().AutoStartBaseOnLocation)
                        {
                            await LeashingManager.GetBeaconDevice().On();
                        }
                        else
                        {
                            await CheckPKIProcessFinish();

                        }
                        await LeashingManager.GetScanningDevice().Off();

                        await LeashingManager.LeashingOn();
                    }
                    else if (state == ConnectionState.BothScanning)
                    {
                        // Full mode: scanning and beacon both on, plus leashing.
                        CurrentState = state;
                        await LeashingManager.GetScanningDevice().On();
                        await LeashingManager.GetBeaconDevice().On();

                        await LeashingManager.LeashingOn();
                    }
                    // A state matching none of the branches leaves the devices and CurrentState
                    // untouched and is only logged.
                    Log.Debug(TAG, $"[Modes]ApplyState:State is {CurrentState.ToString()}");
                }
                catch (Exception ex)
                {
                    Log.Exception(TAG, $"[Modes]ApplyState:Apply failed. Write back to {previousState}", ex);
                    // Only the recorded state is rolled back; device calls that finished before
                    // the exception stay in effect.
                    CurrentState = previousState;
                }
            }
            else
            {
                Log.Debug(TAG, $"[Modes]ApplyState:State Restricted!");
            }
            return;
        }

        public static AppManager GetInstance()
        {
            if (app == null)
            {
                app = new AppManager();
            }
            return app;
        }

        public ConnectionState CurrentState
        {
            get { return currentState; }
            private set { currentState = value; }
        }

        public bool IsAppActive
        {
            get { return isAppActive; }
            // Set from outside; it gates ChangeAppStateBelongPage and ApplyState.
            set { isAppActive = value; }
        }
    }
}
