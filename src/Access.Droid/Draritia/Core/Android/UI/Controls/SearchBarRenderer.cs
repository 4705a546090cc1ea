/*
 * Android search bar renderer whose only addition is to dispose a core SearchBar element when the
 * renderer is disposed.
 */
using CoreSearchBar = Draritia.Core.UI.Controls.SearchBar;


namespace Draritia.Core.Android.UI.Controls
{
    public class SearchBarRenderer : Xamarin.Forms.Platform.Android.SearchBarRenderer
    {
        ///<inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            (Element as CoreSearchBar)?.Dispose();
            base.Dispose(disposing);
        }
    }
}
