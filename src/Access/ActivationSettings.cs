using com.cyrodor.Access.Models;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The settings of an account activation, kept in the local settings.
    /// </summary>
    public static class ActivationSettings
    {
        private const string PIN_KEY = "ActivationPin";
        private const string SINGLE_UNLOCK_KEY = "ActivationSingleUnlock";

        public static void SetPin(string pin)
        {
            LocalSettings.Get().AddOrUpdateValue(PIN_KEY, pin);
        }

        public static void SetSingleUnlock(bool singleUnlock)
        {
            LocalSettings.Get().AddOrUpdateValue(SINGLE_UNLOCK_KEY, singleUnlock);
        }
    }
}
