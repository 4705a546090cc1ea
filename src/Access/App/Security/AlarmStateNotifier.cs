using System;

namespace App.Security
{
    /// <summary>
    /// Tells the app when the alarm state changes (used by the App's LockScreenApp.cs, which
    /// registers and unregisters its handler OnIsAlarmStateChanged). Nothing in the tree raises
    /// the alarm state.
    /// </summary>
    public static class AlarmStateNotifier
    {
        private static event Action<bool> s_alarmStateChanged;

        public static void Register(Action<bool> handler)
        {
            s_alarmStateChanged += handler;
        }

        public static void Unregister(Action<bool> handler)
        {
            s_alarmStateChanged -= handler;
        }
    }
}
