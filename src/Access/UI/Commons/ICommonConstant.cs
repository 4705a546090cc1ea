/*
 * Gathers per-app constants for shared pages: style names for labels and buttons, icon names and
 * size, passcode texts and colors, background color, and the account page id.
 */
namespace com.cyrodor.Access.UI.Commons
{
    public interface ICommonConstant
    {
        string LoginLabelStyle { get; }
        int ScreenIconSize { get; }
        string EarthIcon { get; }
        string PasscodeBackIcon { get; }
        string PasscodeValidateDescription { get; }
        string PasscodeBioValidateDescription { get; }
        Xamarin.Forms.Color PasscodeBackgroundColor { get; }
        Xamarin.Forms.Color ColorAppBackground { get; }
        /// <summary>
        /// Whether the authenticate page shows its bottom line.
        /// </summary>
        bool AuthenticatePageBottomLineVisable { get; }
        string PositiveButtonStyle { get; }
        string NegativeButtonStyle { get; }
        string LoginButtonStyle { get; }
        string LoginGoogleButtonStyle { get; }
        string IdForAccountPage { get; }
    }
}
