/*
 * Three passcode levels: None, Passcode and Passcode_Or_Biometric. The other names only alias
 * these values.
 */
namespace com.cyrodor.Access.HelperUtils
{
    public enum PasscodeType
    {
        None,
        Passcode,
        Passcode_Or_Biometric,
        /// <summary>
        /// The name the settings page uses for None (same value).
        /// </summary>
        NONE = None,
        // The settings picker's names (UIService.UpdatePasscodeEnableValue).
        OFF = None,
        /// <summary>
        /// ON maps to Passcode, never to Passcode_Or_Biometric.
        /// </summary>
        ON = Passcode,
    }
}
