/*
 * Picker that keeps a typed source list alongside its displayed strings. SetSources fills the text
 * items from a descriptor in the same order, so SelectedIndex maps straight into Sources, and
 * AddedItem lets subclasses react as each item is added.
 */
using System;
using System.Collections.Generic;
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Layouts;
using Draritia.Core.UI.Utils;

namespace com.cyrodor.Access.UI.Controls
{
    public class GenericPicker<T> : Picker
    {
        public IList<T> Sources { get; set; }

        public GenericPicker() : base()
        {
            this.TextAligment = Draritia.Core.UI.Controls.PickerTextAligment.Right;
        }

        protected virtual void AddedItem(T item, int index)
        {

        }

        public T GetSourceSelected()
        {
            // Returns default(T) when nothing is selected (index -1), when no sources are set, or
            // when the index is past the end of the list.
            if (this.Sources != null && this.Sources.Count > this.SelectedIndex && this.SelectedIndex >= 0)
            {
                return Sources[this.SelectedIndex];
            }

            return default(T);
        }

        public bool SetSourceSelected(T source)
        {
            if (source != null)
            {
                // IndexOf uses the list's equality and takes the first match. A missing item
                // leaves the selection unchanged and returns false.
                int position = Sources.IndexOf(source);

                if (position >= 0)
                {
                    this.SelectedIndex = position;

                    return true;
                }
            }

            return false;
        }

        public bool SetSources(IList<T> pickerSources, Func<T, string> descriptor)
        {
            this.Sources = pickerSources;

            Func<T, string> itemDescriptor = descriptor;

            // Items are cleared first, so a null or empty list leaves the picker empty and returns
            // false.
            this.Items.Clear();

            if (Sources != null && Sources.Count > 0)
            {
                int numItems = Sources.Count;

                for (int i = 0; i < numItems; i++)
                {
                    T item = Sources[i];

                    this.Items.Add(itemDescriptor(item));

                    this.AddedItem(item, i);
                }

                return true;
            }

            return false;
        }
    }
}
