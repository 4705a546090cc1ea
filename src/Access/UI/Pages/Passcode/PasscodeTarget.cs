namespace com.cyrodor.Access.UI.Pages.Passcode
{
    /// <summary>
    /// What a passcode page is opened to do.
    /// </summary>
    public enum PasscodeTarget
    {
        Change = 0,
        Initialize = 1,
        Validate = 2,
        PinSetup = 3,
        // UIService.ChangePassCode's name for a new passcode.
        Create = Initialize,
    }
}
