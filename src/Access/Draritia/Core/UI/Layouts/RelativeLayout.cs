/*
 * Relative layout that applies a style resource by key, defaulting to
 * "Default.RelativeLayout.Style"; an empty key skips the lookup.
 */
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using XF = Xamarin.Forms;

namespace Draritia.Core.UI.Layouts {
    public class RelativeLayout : XF.RelativeLayout {
        public RelativeLayout() : this("Default.RelativeLayout.Style") { }
        public RelativeLayout(string style) {
            if(!style.IsNullOrEmpty()) {
                Style = Application.GetResource<Style>(style);
            }
        }
    }
}
