/*
 * Forms switch that applies a named style on construction, "Default.Switch.Style" unless another
 * key is passed.
 */
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class Switch : Xamarin.Forms.Switch
    {
        public Switch() : this("Default.Switch.Style")
        {

        }

        public Switch(string style) : base()
        {
            this.Style = Application.GetResource<Style>(style);
        }
    }
}
