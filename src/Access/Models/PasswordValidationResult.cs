/*
 * Password check results: OK is 0 and INVALID is 1, then specific rule failures numbered 2 to 8 in
 * declaration order.
 */
namespace com.cyrodor.Access.Models
{
	public enum PasswordValidationResult
	{
        OK = 0,
        INVALID,
        PASSWORD_EMPTY,
        PASSWORD_INVALID_LENGTH,
        PASSWORD_REQUIRE_ALPHA_NUMBERIC_CHARACTERS,
        PASSWORD_REQUIRE_MIXED_CASE,
        PASSWORD_REQUIRE_SPECIAL_CHARACTERS,
        PASSWORD_PREVENT_USERNAME,
        PASSWORD_PREVENT_KEYWORDS
    }
}
