using App.Readers;

namespace AccessControl
{
    /// <summary>
    /// Holds the characteristic session a firmware update runs over; it never opens or closes that
    /// session itself.
    /// </summary>
    public class BootloaderService
    {
        private const string TAG = "[com.cyrodor.Access.BL.Cyrodor.BLE.SecureCypressBootloader]";

        private ICharacteristicSession _deviceComm;

        public void SetDeviceComm(ICharacteristicSession value)
        {
            _deviceComm = value;
        }

        public ICharacteristicSession GetDeviceComm()
        {
            return _deviceComm;
        }
    }

    /// <summary>
    /// Plain holder for update progress: a percentage value and the current step index, neither
    /// range-checked here.
    /// </summary>
    public class ProgressReport
    {
        private double _process;
        private int _position;

        public double GetPercent()
        {
            return _process;
        }

        public void SetPercent(double value)
        {
            _process = value;
        }

        public int GetStep()
        {
            return _position;
        }

        public void SetStep(int value)
        {
            _position = value;
        }
    }
}
