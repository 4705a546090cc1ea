/*
 * Declares whether to show the menu logo, plus a title view update hook taking an action.
 */
namespace com.cyrodor.Access.UI.Commons.ActionBar
{
    public interface IActionBarAction
    {
        bool ShouldShownMenuLogo { get; }
        void UpdateTitleView(System.Action action);
    }
}
