namespace com.cyrodor.Access.HelperUtils
{
    public enum PasscodeType
    {
        None,
        Passcode,
        Passcode_Or_Biometric,
    }
}
