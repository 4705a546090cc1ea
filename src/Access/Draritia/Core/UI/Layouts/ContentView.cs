/*
 * Content view that applies a style resource by key, defaulting to "Default.ContentView.Style"; an
 * empty key leaves Style untouched.
 */
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using XF = Xamarin.Forms;

namespace Draritia.Core.UI.Layouts {
    public class ContentView : XF.ContentView {

        public ContentView() : this("Default.ContentView.Style") { }

        public ContentView(string style) {
            if(!style.IsNullOrEmpty()) {
                Style = Application.GetResource<Style>(style);
            }
        }
    }
}
