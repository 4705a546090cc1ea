using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    /// <summary>
    /// The app's rounded button (missing from the first commit; written from its callers: the styles in
    /// UI/Themes/Theme.cs and the pages that place it): a Button whose corner radius, background colour
    /// and upper-case text are set through its own bindable properties.
    /// </summary>
    public class ButtonState : Button
    {
        public enum ButtonStateEnum
        {
            Actived,
            Disactived
        }

        // The state goes to the visual state of the same name, for the styles to show.
        public static readonly BindableProperty ButtonStateTypeProperty = BindableProperty.Create(
            nameof(ButtonStateType), typeof(ButtonStateEnum), typeof(ButtonState), ButtonStateEnum.Actived,
            propertyChanged: (bindable, oldValue, newValue) =>
                VisualStateManager.GoToState((ButtonState)bindable, newValue.ToString()));

        public static readonly BindableProperty UpperCaseTextProperty = BindableProperty.Create(
            nameof(UpperCaseText), typeof(bool), typeof(ButtonState), false,
            propertyChanged: (bindable, oldValue, newValue) =>
                ((ButtonState)bindable).TextTransform = (bool)newValue ? TextTransform.Uppercase : TextTransform.Default);

        public static new readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(
            nameof(CornerRadius), typeof(float), typeof(ButtonState), 0f,
            propertyChanged: (bindable, oldValue, newValue) =>
                ((Button)bindable).CornerRadius = (int)(float)newValue);

        public static readonly BindableProperty ButtonBackgroundColorProperty = BindableProperty.Create(
            nameof(ButtonBackgroundColor), typeof(Xamarin.Forms.Color), typeof(ButtonState), Xamarin.Forms.Color.Default,
            propertyChanged: (bindable, oldValue, newValue) =>
                ((ButtonState)bindable).BackgroundColor = (Xamarin.Forms.Color)newValue);

        public ButtonStateEnum ButtonStateType
        {
            get => (ButtonStateEnum)GetValue(ButtonStateTypeProperty);
            set => SetValue(ButtonStateTypeProperty, value);
        }

        public bool UpperCaseText
        {
            get => (bool)GetValue(UpperCaseTextProperty);
            set => SetValue(UpperCaseTextProperty, value);
        }

        public new float CornerRadius
        {
            get => (float)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Xamarin.Forms.Color ButtonBackgroundColor
        {
            get => (Xamarin.Forms.Color)GetValue(ButtonBackgroundColorProperty);
            set => SetValue(ButtonBackgroundColorProperty, value);
        }

        /// <summary>
        /// Called by the pages once a click's work is done: the button leaves its pressed state and
        /// shows the visual state of its ButtonStateType again.
        /// </summary>
        public void EndClicked()
        {
            VisualStateManager.GoToState(this, ButtonStateType.ToString());
        }
    }
}
