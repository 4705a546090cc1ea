/*
 * Guards the start and stop of a BLE service so that the subclass's start and stop hooks run only
 * when the started flag shows a change is needed. Subscriptions and writes are left to subclasses.
 */
using System;
using System.Threading.Tasks;
using App.Ble;

namespace App.Devices
{
    public abstract class BleServiceBase : IBleService
    {
        private bool isStarted;

        protected abstract Task StartCoreAsync();

        protected abstract Task StopCoreAsync();

        public abstract void SubscribeConnectionStatus(ConnectionStatusHandler value);
        public abstract void UnsubscribeConnectionStatus(ConnectionStatusHandler value);
        public abstract void SubscribeDataReceived(DataReceivedHandler value);
        public abstract void UnsubscribeDataReceived(DataReceivedHandler value);
        public abstract Task<WriteResult> writeValueNoResponseAsync(byte[] data, int timeouts = 1000);

        public async Task startBleService()
        {
            if (!isStarted)
            {
                // The flag is set before awaiting, so a second call during startup skips
                // StartCoreAsync. It is cleared on failure so a later call can try again.
                isStarted = true;
                try
                {
                    await StartCoreAsync();
                }
                catch
                {
                    isStarted = false;
                    throw;
                }
            }
        }

        public async Task stopBleService()
        {
            if (isStarted)
            {
                isStarted = false;
                await StopCoreAsync();
            }
        }
    }
}
