namespace AccessControl
{
    /// <summary>
    /// Success is zero, so a default AuthResult reads as Success, not Unknown.
    /// </summary>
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
        Unknown
    }
}
