/*
 * Forms progress bar that applies a named style on construction, "Default.ProgressBar.Style"
 * unless another key is passed.
 */
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class ProgressBar : Xamarin.Forms.ProgressBar
    {
        public ProgressBar() : this("Default.ProgressBar.Style")
        {

        }

        public ProgressBar(string style) : base()
        {
            this.Style = Application.GetResource<Style>(style);
        }

    }
}
