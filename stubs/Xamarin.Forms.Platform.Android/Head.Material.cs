// Stand-in for Xamarin.Forms' Material visual on Android (Xamarin.Forms.Material.Android), as the app
// head's picker renderers use it: the date and time pickers drawn as a text input layout that
// holds the field showing the value.
using System;
using Android.Content;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms.Material.Android
{
    /// <summary>The Material text input layout of a picker: a layout holding the field that shows the value.</summary>
    public class MaterialPickerTextInputLayout : LinearLayout
    {
        public MaterialPickerTextInputLayout(Context context) : base(context)
        {
            EditText = new EditText(context) { Focusable = false };
            AddView(EditText);
        }

        public EditText EditText { get; }
    }

    public class MaterialDatePickerRenderer : ViewRenderer<DatePicker, MaterialPickerTextInputLayout>
    {
        public MaterialDatePickerRenderer(Context context) : base(context) { }

        protected EditText EditText => Control?.EditText;

        protected override MaterialPickerTextInputLayout CreateNativeControl() => new MaterialPickerTextInputLayout(Context);

        internal override void UpdateNativeControl()
        {
            EditText.Text = Element.Date.ToString(Element.Format);
        }
    }

    public class MaterialTimePickerRenderer : ViewRenderer<TimePicker, MaterialPickerTextInputLayout>
    {
        public MaterialTimePickerRenderer(Context context) : base(context) { }

        protected EditText EditText => Control?.EditText;

        protected override MaterialPickerTextInputLayout CreateNativeControl() => new MaterialPickerTextInputLayout(Context);

        internal override void UpdateNativeControl()
        {
            EditText.Text = DateTime.Today.Add(Element.Time).ToString(Element.Format);
        }
    }
}
