/*
 * Forms slider that applies a named style on construction, "Default.Slider.Style" unless another
 * key is passed.
 */
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class Slider : Xamarin.Forms.Slider
    {
        public Slider() : this("Default.Slider.Style")
        {

        }

        public Slider(string style) : base()
        {
            this.Style = Application.GetResource<Style>(style);
        }
    }
}
