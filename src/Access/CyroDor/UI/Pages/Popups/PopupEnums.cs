/*
 * Gives how a popup closed and which contact channel a request picked, with None as 0.
 */
namespace com.cyrodor.Access.CyroDor.UI.Pages.Popups
{
    public enum PopupResult
    {
        Accept = 0,
        Other = 1,
        Cancel = 2,
        Close = 3,
    }

    public enum RequestResult
    {
        None = 0,
        Call = 1,
        Sms = 2,
        Email = 3,
    }
}
