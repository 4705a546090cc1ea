/*
 * A check box control whose shown Icon follows IsChecked, switching between CheckedIcon and
 * UncheckedIcon each time IsChecked changes, whether from a tap or from a binding. Tapping the box
 * flips IsChecked and then runs CheckedCommand with the control as its parameter. Tapping the tail
 * text only runs TailClickCommand. Both commands are optional.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Authentication {
    public partial class AuthCheckBox : ContentView {
        public static readonly BindableProperty CheckedIconProperty = BindableProperty.Create("CheckedIcon", typeof(ImageSource), typeof(AuthCheckBox), ImageSource.FromFile("checked.png"), BindingMode.TwoWay);
        public static readonly BindableProperty UncheckedIconProperty = BindableProperty.Create("UncheckedIcon", typeof(ImageSource), typeof(AuthCheckBox), ImageSource.FromFile("un_checked.png"), BindingMode.TwoWay);
        /// <summary>
        /// Icon starts as the same unchecked image as UncheckedIcon's default, so an untouched
        /// control matches IsChecked being false. A custom UncheckedIcon is not shown until
        /// IsChecked changes at least once.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(ImageSource), typeof(AuthCheckBox), ImageSource.FromFile("un_checked.png"), BindingMode.TwoWay);
        public static readonly BindableProperty TailTextProperty = BindableProperty.Create("TailText", typeof(string), typeof(AuthCheckBox), null, BindingMode.TwoWay);
        public static readonly BindableProperty CheckedCommandProperty = BindableProperty.Create("CheckedCommand", typeof(ICommand), typeof(AuthCheckBox), null, BindingMode.OneWay);
        public static readonly BindableProperty TailClickCommandProperty = BindableProperty.Create("TailClickCommand", typeof(ICommand), typeof(AuthCheckBox), null, BindingMode.OneWay);
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create("IsChecked", typeof(bool), typeof(AuthCheckBox), false, BindingMode.TwoWay);
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(AuthCheckBox), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty TextMinWidthProperty = BindableProperty.Create("TextMinWidth", typeof(int), typeof(AuthCheckBox), 0, BindingMode.TwoWay);

        public AuthCheckBox() {
            InitializeComponent();
        }

        public ImageSource CheckedIcon {
            get => (ImageSource)GetValue(CheckedIconProperty);
            set => SetValue(CheckedIconProperty, value);
        }

        public ImageSource UncheckedIcon {
            get => (ImageSource)GetValue(UncheckedIconProperty);
            set => SetValue(UncheckedIconProperty, value);
        }

        public ImageSource Icon {
            get => (ImageSource)GetValue(IconProperty);
            // The setter is private because Icon is derived from IsChecked; only OnPropertyChanged
            // assigns it.
            private set => SetValue(IconProperty, value);
        }

        public string TailText {
            get => (string)GetValue(TailTextProperty);
            set => SetValue(TailTextProperty, value);
        }

        public ICommand CheckedCommand {
            get => (ICommand)GetValue(CheckedCommandProperty);
            set => SetValue(CheckedCommandProperty, value);
        }

        public ICommand TailClickCommand {
            get => (ICommand)GetValue(TailClickCommandProperty);
            set => SetValue(TailClickCommandProperty, value);
        }

        public bool IsChecked {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string Text {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public int TextMinWidth {
            get => (int)GetValue(TextMinWidthProperty);
            set => SetValue(TextMinWidthProperty, value);
        }

        void CheckBox_Tapped(object sender, EventArgs e) {
            // The flip comes before the command runs, so a command that reads IsChecked from the
            // passed control sees the new state.
            IsChecked = !IsChecked;
            // With no CheckedCommand bound, a tap still toggles the box and changes its icon.
            CheckedCommand?.Execute(this);
        }

        void TailText_Tapped(object sender, EventArgs e) {
            TailClickCommand?.Execute(this);
        }

        /// <summary>
        /// Every bindable property change passes through here, but only IsChecked changes cause the
        /// icon to be recomputed.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            base.OnPropertyChanged(propertyName);
            if (propertyName == IsCheckedProperty.PropertyName) {
                // For example, if IsChecked goes from false to true, Icon becomes CheckedIcon; if
                // it goes back to false, Icon becomes UncheckedIcon.
                Icon = IsChecked ? CheckedIcon : UncheckedIcon;
            }
        }
    }
}
