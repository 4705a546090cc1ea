/*
 * Lays out SelectableIcon items in a horizontal row, numbering them in the order they are added. A
 * tap selects the tapped icon and deselects all the others.
 */
using System;
using Xamarin.Forms;

namespace Draritia.Core.UI
{
    public class SelectableControl: StackLayout
    {
        private int iIndex;
        public SelectableControl() : base() {
            iIndex = 0;
            Orientation = StackOrientation.Horizontal;
            HorizontalOptions = LayoutOptions.CenterAndExpand;
            VerticalOptions = LayoutOptions.StartAndExpand;
        }

        public void Add(SelectableIcon item) {
            item.SetIndex(iIndex);
            Children.Add(item);
            iIndex += 1;
        }

        public int Tapped(SelectableIcon icon) {
            // Stays -1 when no child Equals icon; otherwise it takes the value returned by the
            // matching child's Select.
            int index = -1;
            for (int i = 0; i < Children.Count; i++)
            {
                // Casts every child, so any child that is not a SelectableIcon makes Tapped throw
                // InvalidCastException.
                SelectableIcon current = (SelectableIcon)Children[i];
                if (current.Equals(icon))
                {
                    index = current.Select();
                }
                else {
                    current.Deselect();
                }
            }

            return index;
        }
    }
}
