/*
 * Defines a styled entry for short numeric codes. The constructor applies fixed styling, two
 * bindable properties (Editable and PlaceholderColorCustom) hold extra state for bindings, and
 * OnBackspacePressed lets outside code raise a backspace event.
 */
using System;
using System.Runtime.CompilerServices;
using Draritia.Core.UI.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class EntryLine : Draritia.Core.UI.Controls.Entry
    {
        public EntryLine() : base()
        {
            // initValue is virtual and runs from this constructor. An override in a subclass
            // therefore runs before that subclass's own constructor body, and it cannot rely on
            // fields that constructor sets.
            this.initValue();
        }

        protected virtual void initValue()
        {
            this.HorizontalTextAlignment = TextAlignment.Center;
            this.VerticalTextAlignment = TextAlignment.Center;
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            // Input is capped at six characters, and a numeric keyboard with one-time-code hinting
            // is requested, which fits a short numeric code.
            this.MaxLength = 6;
            this.FontSize = 22;
            this.FontAttributes = FontAttributes.Bold;
            this.Keyboard = Keyboard.Numeric;

            this.TextColor = Color.White;
            this.OneTimeCode = true;
            this.Opacity = 0.9;
            this.BorderColor = Color.FromHex("#F0FFFFFF");
            this.BorderWidth = 1;
            this.CornerRadius = 8;
        }

        public static readonly BindableProperty EditableProperty =
            BindableProperty.Create(propertyName: "Editable",
                returnType: typeof(bool),
                declaringType: typeof(Draritia.Core.UI.Controls.Entry),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay);


        public bool Editable
        {
            get { return (bool)GetValue(EditableProperty); }
            set { SetValue(EditableProperty, value); }
        }

        public delegate void BackspaceEventHandler(object sender, EventArgs e);

        public event BackspaceEventHandler OnBackspace;

        /// <summary>
        /// Raises OnBackspace with a null sender and null arguments, so handlers must not read
        /// either one. With no subscribers, nothing happens.
        /// </summary>
        public void OnBackspacePressed()
        {
            if (OnBackspace != null)
            {
                OnBackspace(null, null);
            }
        }

        public static readonly BindableProperty PlaceholderColorPropertyCustom =
            BindableProperty.Create(propertyName: "PlaceholderColorCustom", returnType: typeof(Color), declaringType: typeof(EntryLine), defaultValue: Color.Default, defaultBindingMode: BindingMode.OneWay);


        public Color PlaceholderColorCustom
        {
            get { return (Color)GetValue(PlaceholderColorPropertyCustom); }
            set { SetValue(PlaceholderColorPropertyCustom, value); }
        }

    }
}
