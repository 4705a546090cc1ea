/*
 * Entry with a bindable IsSelectAllOnFocus flag, default false; this class only stores it, so
 * selecting text on focus depends on code that reads the property.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public class NoPaddingEntry : Entry
    {
        public static readonly BindableProperty IsSelectAllOnFocusProperty =
              BindableProperty.Create(nameof(IsSelectAllOnFocus), typeof(bool), typeof(CyrodorEntry), false);

        public bool IsSelectAllOnFocus
        {
            get { return (bool)GetValue(IsSelectAllOnFocusProperty); }
            set { SetValue(IsSelectAllOnFocusProperty, value); }
        }
    }

}
