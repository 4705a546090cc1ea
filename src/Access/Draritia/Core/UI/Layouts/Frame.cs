/*
 * Frame that applies a style resource by key, defaulting to "Default.Frame.Style"; an empty key
 * skips the lookup.
 */
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using XF = Xamarin.Forms;

namespace Draritia.Core.UI.Layouts {

    public class Frame : XF.Frame {
        public Frame() : this("Default.Frame.Style") { }
        public Frame(string style) {
            if(!style.IsNullOrEmpty()) {
                Style = Application.GetResource<Style>(style);
            }
        }
    }
}
