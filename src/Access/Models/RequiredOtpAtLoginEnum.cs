/*
 * Whether OTP is required at login: follow the org rule (the default, 0), enable or disable.
 */
namespace com.cyrodor.Access.Models
{
	public enum RequiredOtpAtLoginEnum
	{
        ORG_RULE,
        ENABLE,
        DISABLE
	}
}
