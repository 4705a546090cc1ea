/*
 * A web view whose constructors look up a named Style resource, "Default.WebView.Style" unless
 * given another key, and apply it.
 */
namespace Draritia.Core.UI.Controls
{
    public class WebView : Xamarin.Forms.WebView
    {

        public WebView() : this("Default.WebView.Style"){
        }

        public WebView(string style)
        {
            Style = Application.GetResource<Xamarin.Forms.Style>(style);
        }
    }
}
