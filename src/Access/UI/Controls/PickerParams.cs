using Draritia.Core.UI.Controls;

namespace com.cyrodor.Access.UI.Controls
{
    /// <summary>
    /// Text alignments of the pickers UtilsHelper.CreatePicker builds (its pickerTextAligment, a
    /// PickerTextAligment value): a picker that stands alone as a popup's title is centred.
    /// </summary>
    public static class PickerParams
    {
        public const int Title = (int)PickerTextAligment.Center;
    }
}
