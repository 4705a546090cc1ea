using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    /// <summary>
    /// The app's rounded button (used by the styles in UI/Themes/Theme.cs and the pages that place it):
    /// a Button whose corner radius, background colour and upper-case text are set through its own
    /// bindable properties.
    /// </summary>
    public class ButtonState : Button
    {
        public enum ButtonStateEnum
        {
            Actived,
            Disactived,
            // UIService.CreateButton's names: an enabled button at rest, and a disabled one.
            Inactive = Actived,
            Stop = Disactived,
            // TxPowerSection's names: the same two states.
            eEnable = Actived,
            eDisable = Disactived
        }

        // The state goes to the visual state of the same name, for the styles to show.
        public static readonly BindableProperty ButtonStateTypeProperty = BindableProperty.Create(
            nameof(ButtonStateType), typeof(ButtonStateEnum), typeof(ButtonState), ButtonStateEnum.Actived,
            propertyChanged: (bindable, oldValue, newValue) =>
                VisualStateManager.GoToState((VisualElement)bindable, newValue.ToString()));

        public static readonly BindableProperty UpperCaseTextProperty = BindableProperty.Create(
            nameof(UpperCaseText), typeof(bool), typeof(ButtonState), false,
            propertyChanged: (bindable, oldValue, newValue) =>
                ((Button)bindable).TextTransform = (bool)newValue ? TextTransform.Uppercase : TextTransform.Default);

        public static new readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(
            nameof(CornerRadius), typeof(float), typeof(ButtonState), 0f,
            propertyChanged: (bindable, oldValue, newValue) =>
                ((Button)bindable).CornerRadius = (int)(float)newValue);

        public static readonly BindableProperty ButtonBackgroundColorProperty = BindableProperty.Create(
            nameof(ButtonBackgroundColor), typeof(Xamarin.Forms.Color), typeof(ButtonState), Xamarin.Forms.Color.Default,
            propertyChanged: (bindable, oldValue, newValue) =>
                ((VisualElement)bindable).BackgroundColor = (Xamarin.Forms.Color)newValue);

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

        /// <summary>
        /// Runs on each click with the button itself as the parameter (the page calls EndClicked
        /// once the click's work is done).
        /// </summary>
        public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create(
            nameof(ClickedCommand), typeof(System.Windows.Input.ICommand), typeof(ButtonState), null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var button = (Button)bindable;
                button.Clicked -= onClickedCommand;
                if (newValue != null)
                {
                    button.Clicked += onClickedCommand;
                }
            });

        public System.Windows.Input.ICommand ClickedCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(ClickedCommandProperty);
            set => SetValue(ClickedCommandProperty, value);
        }

        private static void onClickedCommand(object sender, System.EventArgs e)
        {
            var button = (ButtonState)sender;
            button.ClickedCommand?.Execute(button);
        }

        /// <summary>
        /// An icon beside the text (UIService.CreateButton): the button shows it as its image while
        /// IconImageIsVisible is set.
        /// </summary>
        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(
            nameof(IconImageSource), typeof(ImageSource), typeof(ButtonState), null,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as ButtonState)?.updateIconImage());

        public static readonly BindableProperty IconImageIsVisibleProperty = BindableProperty.Create(
            nameof(IconImageIsVisible), typeof(bool), typeof(ButtonState), false,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as ButtonState)?.updateIconImage());

        public ImageSource IconImageSource
        {
            get => (ImageSource)GetValue(IconImageSourceProperty);
            set => SetValue(IconImageSourceProperty, value);
        }

        public bool IconImageIsVisible
        {
            get => (bool)GetValue(IconImageIsVisibleProperty);
            set => SetValue(IconImageIsVisibleProperty, value);
        }

        private void updateIconImage()
        {
            if (IconImageIsVisible && IconImageSource != null)
            {
                ImageSource = IconImageSource;
            }
        }
    }
}
