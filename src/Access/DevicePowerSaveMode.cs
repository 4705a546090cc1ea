using Xamarin.Essentials;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The phone's energy saver (used by the Apple Access result handling, which holds an error
    /// back while power saving is on).
    /// </summary>
    public static class DevicePowerSaveMode
    {
        public static bool IsPowerSaverOff()
        {
            return Battery.EnergySaverStatus != EnergySaverStatus.On;
        }
    }
}
