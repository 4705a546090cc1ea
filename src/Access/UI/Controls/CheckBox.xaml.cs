/*
 * A check box control whose state, icons, text and tap command are all held in bindable
 * properties. Tapping the image flips IsChecked and then runs CheckedCommand with
 * CheckedCommandParameter. The displayed Icon is never set from outside. Instead,
 * OnPropertyChanged recomputes it from IsChecked, CheckedIcon and UncheckedIcon whenever IsChecked
 * or IsEnabled changes. While the control is disabled, OnPropertyChanged blanks the icon and greys
 * the image background.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls
{
    public partial class CheckBox : ContentView
    {
        /// <summary>
        /// The defaults load checked.png and un_checked.png. Each default is created once, when the
        /// type initializes, and is shared by every instance that does not set its own icon.
        /// </summary>
        public static readonly BindableProperty CheckedIconProperty = BindableProperty.Create("CheckedIcon", typeof(ImageSource), typeof(CheckBox), ImageSource.FromFile("checked.png"), BindingMode.TwoWay);
        public static readonly BindableProperty UncheckedIconProperty = BindableProperty.Create("UncheckedIcon", typeof(ImageSource), typeof(CheckBox), ImageSource.FromFile("un_checked.png"), BindingMode.TwoWay);
        /// <summary>
        /// Icon starts on the unchecked image so that it matches IsChecked's default of false
        /// before any change has fired.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(ImageSource), typeof(CheckBox), ImageSource.FromFile("un_checked.png"), BindingMode.TwoWay);
        public static readonly BindableProperty TextIsVisibleProperty = BindableProperty.Create("TextIsVisible", typeof(bool), typeof(CheckBox), true, BindingMode.TwoWay);
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(CheckBox), null, BindingMode.TwoWay);
        /// <summary>
        /// The command and its parameter bind one way, since the control only reads them.
        /// </summary>
        public static readonly BindableProperty CheckedCommandProperty = BindableProperty.Create("CheckedCommand", typeof(ICommand), typeof(CheckBox), null, BindingMode.OneWay);
        public static readonly BindableProperty CheckedCommandParameterProperty = BindableProperty.Create("CheckedCommandParameter", typeof(object), typeof(CheckBox), null, BindingMode.OneWay);
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create("IsChecked", typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay);
        public static readonly BindableProperty TextLabelProperty = BindableProperty.Create("TextLabel", typeof(Label), typeof(CheckBox), new Label(), BindingMode.TwoWay);
        public static readonly BindableProperty CheckboxIsVisibleProperty = BindableProperty.Create("CheckboxIsVisible", typeof(bool), typeof(CheckBox), true, BindingMode.TwoWay);
        public CheckBox()
        {
            // This must run before the control is used, because it creates imgChecked, which
            // OnPropertyChanged writes to.
            InitializeComponent();
        }

        /// <summary>
        /// Get/set check box checked icon source
        /// </summary>
        public ImageSource CheckedIcon
        {
            get { return (ImageSource)GetValue(CheckedIconProperty); }
            set { SetValue(CheckedIconProperty, value); }
        }

        /// <summary>
        /// Get/set check box unchecked icon source
        /// </summary>
        public ImageSource UncheckedIcon
        {
            get { return (ImageSource)GetValue(UncheckedIconProperty); }
            set { SetValue(UncheckedIconProperty, value); }
        }

        /// <summary>
        /// Get check box icon source
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            // The setter is private because the value comes only from OnPropertyChanged; to change
            // the images, set CheckedIcon and UncheckedIcon.
            private set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Get check box text is visible
        /// </summary>
        public bool TextIsVisible
        {
            get { return (bool)GetValue(TextIsVisibleProperty); }
            set { SetValue(TextIsVisibleProperty, value); }
        }

        /// <summary>
        /// Get/set check box text
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Get/set CheckBox checked command
        /// </summary>
        public ICommand CheckedCommand
        {
            get { return (ICommand)GetValue(CheckedCommandProperty); }
            set { SetValue(CheckedCommandProperty, value); }
        }

        /// <summary>
        /// Get/set CheckBox checked command parameter
        /// </summary>
        public object CheckedCommandParameter
        {
            get { return GetValue(CheckedCommandParameterProperty); }
            set { SetValue(CheckedCommandParameterProperty, value); }
        }

        /// <summary>
        /// Get/set CheckBox is checked
        /// </summary>
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Get/set check box text lable
        /// </summary>
        public Label TextLabel
        {
            get { return (Label)GetValue(TextLabelProperty); }
            set { SetValue(TextLabelProperty, value); }
        }

        /// <summary>
        /// On checked command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImgChecked_Tapped(object sender, EventArgs e)
        {
            // Setting IsChecked raises OnPropertyChanged, which updates Icon before the command
            // runs. The command therefore already sees the new state.
            IsChecked = !IsChecked;

            // When no command is set, a tap only toggles the state.
            if (CheckedCommand != null)
            {
                CheckedCommand.Execute(CheckedCommandParameter);
            }
        }

        /// <summary>
        /// On property changed
        /// </summary>
        /// <param name="propertyName">property name</param>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Example: if IsChecked goes from false to true while enabled, Icon becomes
            // CheckedIcon. Icon follows only IsChecked and IsEnabled, so a newly assigned
            // CheckedIcon or UncheckedIcon appears at the next change of either one.
            if (propertyName == IsCheckedProperty.PropertyName)
            {
                Icon = IsChecked ? CheckedIcon : UncheckedIcon;
            }
            else if (propertyName == IsEnabledProperty.PropertyName)
            {
                if (IsEnabled)
                {
                    Icon = IsChecked ? CheckedIcon : UncheckedIcon;
                    imgChecked.BackgroundColor = Color.White;
                }
                else
                {
                    // When disabled, no icon is shown over a light grey box. Re-enabling restores
                    // the icon for the current state and a white box.
                    Icon = null;
                    imgChecked.BackgroundColor = Color.LightGray;
                }
            }
        }
        
        /// <summary>
        /// is checkbox visible
        /// </summary>
        public bool CheckboxIsVisible
        {
            get { return (bool)GetValue(CheckboxIsVisibleProperty); }
            set { SetValue(CheckboxIsVisibleProperty, value); }
        }
    }
}
