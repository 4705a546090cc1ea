/*
 * Box view whose constructors apply a named style resource, defaulting to "Default.BoxView.Style".
 */
using Xamarin.Forms;
using XF = Xamarin.Forms;

namespace Draritia.Core.UI.Controls {
    public class BoxView : XF.BoxView {

        public BoxView() : this("Default.BoxView.Style") { }
        public BoxView(string style) {
            Style = Application.GetResource<Style>(style);
        }
    }
}
