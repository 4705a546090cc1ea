namespace com.cyrodor.Access.UI.Pages.Passcode
{
    /// <summary>
    /// The outcome a passcode page hands back (missing from the first commit; written from
    /// PasscodePage, which sets each of these as its result).
    /// </summary>
    public enum Response
    {
        None,
        Verified,
        Locked,
        Timeout,
        IDLE,
        NoValidate,
    }
}
