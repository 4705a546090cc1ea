/*
 * Preselects the items flagged Selected as sources load. When several are flagged, the last one
 * wins.
 */
using com.cyrodor.Access.Utils;
using Draritia.Core.UI.Controls;

namespace com.cyrodor.Access.UI.Controls
{
    public class GenericSelectedPicker<T> : GenericPicker<T> where T : PickerItem
    {
        protected override void AddedItem(T item, int index)
        {
            if (item.Selected)
                this.SelectedIndex = index;
        }
    }
}
