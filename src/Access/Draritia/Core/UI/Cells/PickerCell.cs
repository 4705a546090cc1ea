/*
 * A FieldCell whose editor is a Picker; the same picker is also exposed through the Picker
 * property for direct access.
 */
using Draritia.Core.UI.Controls;
using System;
using Xamarin.Forms;

namespace Draritia.Core.UI.Cells
{
    public class PickerCell : FieldCell<Controls.Picker>
    {

        public Controls.Picker Picker { get; set; }

        public PickerCell(Controls.Picker editor) : base(null, editor)
        {
            Picker = editor;
        }

        public PickerCell(String styleName, Controls.Picker editor) : base(styleName, editor)
        {
            Picker = editor;
        }
    }
}
