using System;

namespace com.cyrodor.Access.Droid.Services
{
    /// <summary>
    /// Keeps whether the screen is on, as ScreenReceiver last reported it.
    /// </summary>
    public static class ScreenStateTracker
    {
        public static bool IsScreenOn { get; private set; } = true;

        public static event Action<bool> ScreenStateChanged;

        public static void ForceChangeScreenInactives(bool isScreenOn)
        {
            IsScreenOn = isScreenOn;
            ScreenStateChanged?.Invoke(isScreenOn);
        }
    }
}
