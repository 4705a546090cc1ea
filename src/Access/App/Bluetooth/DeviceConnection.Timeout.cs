using System;
using System.Threading.Tasks;
using App.Devices;
using Polly;
using Polly.Timeout;

namespace App.Bluetooth
{
    public partial class DeviceConnection
    {
        /// <summary>
        /// Applies a pessimistic timeout to the task and races it against the loss of the link. On
        /// timeout or link loss the service is stopped before the exception reaches the caller; a
        /// lost link throws an ArchiveException carrying deviceName as Detail.
        /// </summary>
        private async Task<T0> WrapInTimeoutTask<T0>(int timeout, Task<T0> task, string deviceName)
        {
            try
            {
                AsyncTimeoutPolicy timeoutPolicy = Policy.TimeoutAsync(TimeSpan.FromMilliseconds(timeout), TimeoutStrategy.Pessimistic);
                Task<T0> policyResultTask = timeoutPolicy.ExecuteAsync(() => task);
                if ((await Task.WhenAny(tcs.Task, policyResultTask)).Equals(tcs.Task))
                {
                    await stopBleService();

                    throw new ArchiveException { Detail = deviceName };
                }
                return await policyResultTask;
            }
            catch (TimeoutRejectedException)
            {
                await stopBleService();
                throw;
            }
        }
    }
}
