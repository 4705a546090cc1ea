// Stand-in: the USB reader and the simulated reader are devices this program does not rebuild.
// These plain stand-ins let the configuration run go through its USB and simulator branches: no
// USB device is attached and no simulator answers, so each reports that it is not connected.
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The USB reader attached to the phone; ActivatedDevice is null while none is attached.
    /// </summary>
    public class IotUsbReader
    {
        public object ActivatedDevice { get; set; }
    }

    /// <summary>
    /// Builds the APDU processor that configures a reader over the attached USB device.
    /// </summary>
    public static class ApduProcessorUSBFactory
    {
        public static ApduProcessorUSB Create(object device, Reader reader)
        {
            return new ApduProcessorUSB(device, reader);
        }
    }

    public class ApduProcessorUSB
    {
        private readonly object device;
        private readonly Reader reader;

        public ApduProcessorUSB(object device, Reader reader)
        {
            this.device = device;
            this.reader = reader;
        }

        /// <summary>
        /// Whether the configuration service of the device answers: not without a device.
        /// </summary>
        public Task<bool> GetStatus()
        {
            return Task.FromResult(device != null);
        }

        public Task InitConfiguration()
        {
            return Task.CompletedTask;
        }

        public Task CloseConfiguration()
        {
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The simulated reader the session can use in place of a BLE reader.
    /// </summary>
    public interface IReaderSimulator
    {
        Task DisableConfiguration();
    }

    public class SimulatorManager : IReaderSimulator
    {
        public bool IsConfigProcessorReady { get; private set; }

        /// <summary>
        /// Opens the simulator's configuration processor; no simulator answers here.
        /// </summary>
        public Task<bool> InitConfigProcessor(bool enableWatchDog)
        {
            IsConfigProcessorReady = false;
            return Task.FromResult(IsConfigProcessorReady);
        }

        public Task DisableConfiguration()
        {
            IsConfigProcessorReady = false;
            return Task.CompletedTask;
        }
    }
}
