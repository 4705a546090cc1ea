/*
 * Forms stepper that applies a named style on construction, "Default.Stepper.Style" unless another
 * key is passed.
 */
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class Stepper : Xamarin.Forms.Stepper
    {
        public Stepper() : this("Default.Stepper.Style")
        {

        }

        public Stepper(string style) : base()
        {
            this.Style = Application.GetResource<Style>(style);
        }
    }
}
