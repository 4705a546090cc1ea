using AccessControl;
using com.cyrodor.Access.Models;

namespace Access.Sdk
{
	public static partial class AccessRuleMapper
	{
		/// <summary>
		/// The access rule type of an activation method, as AccessRuleChecker.checkAccessRule sets
		/// it: passcode or biometric is FULL, passcode OPERATIONAL, biometric INVITATION, else
		/// Standard.
		/// </summary>
		private static LedState toAccessRuleType(ActivationMethod activationMethod)
		{
			switch (activationMethod)
			{
				case ActivationMethod.PASSCODE_OR_BIOMETRIC:
					return LedState.FULL;
				case ActivationMethod.PASSCODE:
					return LedState.OPERATIONAL;
				case ActivationMethod.BIOMETRIC:
					return LedState.INVITATION;
				default:
					return LedState.Standard;
			}
		}
	}
}
