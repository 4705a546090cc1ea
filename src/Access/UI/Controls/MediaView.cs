/*
 * Extends the Draritia Image control with a Code string that is stored and returned unchanged.
 */
using Draritia.Core.UI.Controls;
using com.cyrodor.Access.UI.Themes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class MediaView: global::Draritia.Core.UI.Controls.Image
    {
        private string _code;
        public string Code {
            get => _code;
            set {
                _code = value;
            }
        }
        public MediaView() { }
    }
}
