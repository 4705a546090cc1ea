using System;

namespace AccessControl
{
    /// <summary>
    /// Carries the ID of a device that could not be found; the exception message stays the default.
    /// </summary>
    public class DeviceNotFoundException : Exception
    {
        private string _deviceID;

        public string GetDeviceId()
        {
            return _deviceID;
        }

        private void SetDeviceId(string value)
        {
            _deviceID = value;
        }

        public DeviceNotFoundException(string deviceID)
        {
            SetDeviceId(deviceID);
        }
    }
}
