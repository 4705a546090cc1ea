namespace Access.Sdk
{
    /// <summary>
    /// Outcome of a passcode or biometric step, as PasscodeService maps the SDK's result codes.
    /// </summary>
    public enum PasscodeAction
    {
        SUCCESS,
        FAILED,
        SAME_SECRET,
        BLOCKED,
        SERVER_ERROR,
        UNAVAILABLE,
        NOT_ENROLLED,
        CANCELLED,
    }
}
