/*
 * Entry cell that adds a bindable IsPassword flag, which is false by default and one-way bound.
 * The class only stores the value, and its empty constructor adds no setup.
 */
using Draritia.Core.UI.Cells;
using Draritia.Core.UI.Utils;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class ExtendedEntryCell : Draritia.Core.UI.Cells.EntryCell
    {
        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(propertyName: "IsPassword", returnType: typeof(bool), declaringType: typeof(Draritia.Core.UI.Cells.EntryCell), defaultValue: false, defaultBindingMode: BindingMode.OneWay);


        public bool IsPassword
        {
            get { return (bool)GetValue(IsPasswordProperty); }
            set { SetValue(IsPasswordProperty, value); }
        }

        public ExtendedEntryCell()
        {

        }
    }
}
