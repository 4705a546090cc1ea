/*
 * Activity indicator that applies a style resource looked up by key, defaulting to
 * "Default.ActivityIndicator.Style".
 */
using Xamarin.Forms;
using XF = Xamarin.Forms;

namespace Draritia.Core.UI.Controls {
    public class ActivityIndicator : XF.ActivityIndicator {

        public ActivityIndicator() : this("Default.ActivityIndicator.Style") { }
        public ActivityIndicator(string style) {
            // The key is used as given, with no empty check before the lookup.
            Style = Application.GetResource<Style>(style);
        }
    }
}
