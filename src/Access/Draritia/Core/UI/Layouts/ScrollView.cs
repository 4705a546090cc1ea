/*
 * Scroll view that applies a style resource by key, defaulting to "Default.ScrollView.Style"; an
 * empty key skips the lookup.
 */
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using XF = Xamarin.Forms;

namespace Draritia.Core.UI.Layouts {
    public class ScrollView : XF.ScrollView {

        public ScrollView() : this("Default.ScrollView.Style") { }
        public ScrollView(string style) {
            if(!style.IsNullOrEmpty()) {
                Style = Application.GetResource<Style>(style);
            }
        }
    }
}
