/*
 * Serialises switching something on and off through two async callbacks and tracks the state, so a
 * repeated On or Off does nothing. A one-slot semaphore lets only one On or Off run at a time,
 * including while its callback is awaited. Restart calls Off, waits 500 ms, then calls On; each
 * takes the semaphore separately, so another call can run in between.
 */
namespace App.Ble {
    using System;
    using System.Threading.Tasks;
    
    public class ToggleGate {
        private bool isOn;
        
        private readonly Func<Task> actionOn;
        
        private readonly Func<Task> actionOff;
        
        public bool IsOn() {
            return this.isOn;
        }
        
        private void SetIsOn(bool value) {
            this.isOn = value;
        }
        
        private readonly System.Threading.SemaphoreSlim semaphore = new System.Threading.SemaphoreSlim(1, 1);
        
        public ToggleGate(Func<Task> actionOn, Func<Task> actionOff) {
            this.actionOn = actionOn;
            this.actionOff = actionOff;
        }
        
        public async Task On() {
            await this.semaphore.WaitAsync();
            try {
                if (this.IsOn()) {
                    return;
                }
                try {
                    // The flag is set before the await, so it already reads on during the
                    // callback; an InterruptedException is swallowed and any other exception is
                    // rethrown, both after the flag reverts to off.
                    this.SetIsOn(true);
                    await this.actionOn();
                    return;
                }
                catch (Firmware.InterruptedException) {
                    this.SetIsOn(false);
                    return;
                }
                catch (Exception) {
                    this.SetIsOn(false);
                    throw;
                }
            }
            finally {
                this.semaphore.Release();
            }
        }
        
        public async Task Off() {
            await this.semaphore.WaitAsync();
            try {
                if (!this.IsOn()) {
                    return;
                }
                try {
                    // An InterruptedException leaves the gate off without rethrowing; any other
                    // failure restores on and rethrows.
                    this.SetIsOn(false);
                    await this.actionOff();
                    return;
                }
                catch (Firmware.InterruptedException) {
                    this.SetIsOn(false);
                    return;
                }
                catch (Exception) {
                    this.SetIsOn(true);
                    throw;
                }
            }
            finally {
                this.semaphore.Release();
            }
        }
        
        public async Task Restart() {
            await this.Off();
            await Task.Delay(500);
            await this.On();
        }
    }
}
