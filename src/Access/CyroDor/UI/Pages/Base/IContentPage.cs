/*
 * Declares callbacks for when a page is loaded and when it is unloaded.
 */
namespace com.cyrodor.Access.CyroDor.UI.Pages.Base
{
    public interface IContentPage
    {
        void OnLoadedPage();
        void OnUnloadedPage();
    }
}
