using Xamarin.Essentials;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The phone's energy saver (missing from the first commit; written from its caller, the Apple
    /// Access result handling, which holds an error back while power saving is on).
    /// </summary>
    public static class DevicePowerSaveMode
    {
        public static bool IsPowerSaverOff()
        {
            return Battery.EnergySaverStatus != EnergySaverStatus.On;
        }
    }
}
