using Access.Sdk;
using AccessControl;

namespace com.cyrodor.Access.UI.Pages.Passcode
{
    /// <summary>
    /// The outcome a passcode page hands back (used by PasscodePage, which sets each of
    /// these as its result).
    /// </summary>
    public enum Response
    {
        None,
        Verified,
        Locked,
        Timeout,
        IDLE,
        NoValidate,
        // The names UIService reads: a verified passcode, and the secret command that leaves
        // passcode mode.
        SUCCESS = Verified,
        SECRET_COMMAND_EXIT_PASSCODE_MODE = NoValidate + 1,
    }

    /// <summary>
    /// The page's reading of the SDK results it gets (PasscodeService's PasscodeAction, the biometric
    /// prompt's AuthResult): a success is Verified, a wrong or blocked code Locked (the page shakes and
    /// clears the circles), a cancel IDLE; anything else None.
    /// </summary>
    public static class ResponseExtension
    {
        public static Response ToResponse(this PasscodeAction action)
        {
            switch (action)
            {
                case PasscodeAction.SUCCESS: return Response.Verified;
                case PasscodeAction.FAILED:
                case PasscodeAction.BLOCKED: return Response.Locked;
                case PasscodeAction.CANCELLED: return Response.IDLE;
                default: return Response.None;
            }
        }

        public static (Response, int) ToResponse(this (PasscodeAction, int) result)
        {
            return (result.Item1.ToResponse(), result.Item2);
        }

        public static Response ToResponse(this AuthResult result)
        {
            switch (result)
            {
                case AuthResult.Success: return Response.Verified;
                case AuthResult.Cancelled: return Response.IDLE;
                default: return Response.None;
            }
        }
    }
}
