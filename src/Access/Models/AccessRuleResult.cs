/*
 * Carries an access-rule outcome; the defaults deny access but grant the location check, use the
 * standard LED state and leave Response null.
 */
namespace com.cyrodor.Access.Models
{
    public class AccessRuleResult
    {
        public bool Granted { get; set; } = false;

        public bool GeoGranted { set; get; } = true;

        public bool DeviceLocking { get; set; } = false;

        public AccessControl.LedState AccessRuleType { set; get; } = AccessControl.LedState.Standard;

        public AccessControl.AuthResult? Response { set; get; } = null;

        public bool NeedSetupPasscode { set; get; } = false;
    }
}
