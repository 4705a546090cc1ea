/*
 * Outcomes of an authentication attempt, covering local checks such as biometrics and passcodes
 * and server-side rejections. Values count up from zero in order, so inserting a member shifts
 * every later value.
 */
namespace AccessControl
{
    public enum AuthResult
    {
        Success,
        Failed,
        Cancelled,
        NotEnrolled,
        NotAvailable,
        LockedOut,
        Timeout,
        Fallback,
        PasscodeNotSet,
        Skipped,
        Unknown,
        UND,
        PASSCODE_INVALID,
        PASSCODE_FORMAT_INVALID,
        EXPIRED_INTEGRITY_TOKEN,
        SIGNED_OUT_ALL_DEVICES,
        INVALID_SETTINGS,
        GEO_CODE_CHECK_FAIL
    }
}
