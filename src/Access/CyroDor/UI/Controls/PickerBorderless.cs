/*
 * Declares a Picker subtype that adds no members or behavior.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public class PickerBorderless : Picker
    {
        public PickerBorderless()
            : base()
        {
        }
    }
}
