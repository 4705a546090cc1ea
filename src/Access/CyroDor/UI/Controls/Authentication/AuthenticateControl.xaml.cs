/*
 * Provides a reusable authentication input view whose text, icons, keyboard, password handling and
 * button behaviour are all bindable properties, so a page can drive it from a view model. Two
 * properties update others through change callbacks: IsButtonValidated sets ActionButtonStateType,
 * and assigning ForgotPasswordCommand switches ShowForgotPassword. The constructor sets a
 * platform-specific ShadowOpacity and builds two internal commands. NextButtonCommand forwards to
 * the bound ActionButtonCommand and then ends the button's click. AuthenReturnCommand forwards to
 * ReturnCommand only when both validation flags are true.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Authentication
{
    public partial class AuthenticateControl : ContentView
    {
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(string), typeof(AuthenticateControl), null, BindingMode.OneWay);
        public static readonly BindableProperty ValidatedIconSourceProperty = BindableProperty.Create(nameof(ValidatedIconSource), typeof(string), typeof(AuthenticateControl), null, BindingMode.OneWay);
        public static readonly BindableProperty WarningIconSourceProperty = BindableProperty.Create(nameof(WarningIconSource), typeof(string), typeof(AuthenticateControl), null, BindingMode.OneWay);
        public static readonly BindableProperty IsValidatedProperty = BindableProperty.Create(nameof(IsValidated), typeof(bool), typeof(AuthenticateControl), false, BindingMode.OneWay);
        public static readonly BindableProperty ShadowOpacityProperty = BindableProperty.Create(nameof(ShadowOpacity), typeof(double), typeof(AuthenticateControl), null, BindingMode.OneWay);
        public static readonly BindableProperty IsShowPasswordProperty = BindableProperty.Create(nameof(IsShowPassword), typeof(bool), typeof(AuthenticateControl), false, BindingMode.OneWay);
        public static readonly BindableProperty IsShowActionBtnProperty = BindableProperty.Create(nameof(IsShowActionBtn), typeof(bool), typeof(AuthenticateControl), true, BindingMode.OneWay);
        public static readonly BindableProperty IsShowShadowEffectProperty = BindableProperty.Create(nameof(IsShowShadowEffect), typeof(bool), typeof(AuthenticateControl), true, BindingMode.OneWay);
        /// <summary>
        /// Keeps the action button's visual state in step with the validation flag: true maps to
        /// Actived and false to Disactived. The callback runs only when the value actually changes,
        /// and the default false matches the Disactived default of ActionButtonStateType, so the
        /// two start consistent. A direct set of ActionButtonStateType afterwards is not undone
        /// until IsButtonValidated changes again.
        /// </summary>
        public static readonly BindableProperty IsButtonValidatedProperty = BindableProperty.Create(nameof(IsButtonValidated), typeof(bool), typeof(AuthenticateControl), false, BindingMode.OneWay, propertyChanged: (bindable, oldVal, newVal) =>
         {
             var control = bindable as AuthenticateControl;

             if ((bool)newVal)
                 control.ActionButtonStateType = ButtonState.ButtonStateEnum.Actived;
             else
                 control.ActionButtonStateType = ButtonState.ButtonStateEnum.Disactived;
         });
        public static readonly BindableProperty IsShowWarningProperty = BindableProperty.Create(nameof(IsShowWarning), typeof(bool), typeof(AuthenticateControl), false, BindingMode.OneWay);
        public static readonly BindableProperty TextChangedProperty = BindableProperty.Create(nameof(TextChanged), typeof(ICommand), typeof(AuthenticateControl), null, BindingMode.OneWay);
        /// <summary>
        /// This is the only two-way property here, so text typed into the control flows back to the
        /// bound source as well as being set from it.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(AuthenticateControl), null, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(AuthenticateControl), null, BindingMode.OneWay);
        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(nameof(ReturnCommand), typeof(ICommand), typeof(AuthenticateControl), null, BindingMode.OneWay);
        /// <summary>
        /// Private, so outside code can only read it through the public getter; its value comes
        /// solely from the ForgotPasswordCommand change callback.
        /// </summary>
        private static readonly BindableProperty ShowForgotPasswordProperty = BindableProperty.Create(nameof(ShowForgotPassword), typeof(bool), typeof(AuthenticateControl), false, BindingMode.OneWay);
        /// <summary>
        /// Showing the forgot-password option follows whether a command exists. Binding any
        /// non-null command sets ShowForgotPassword to true, and clearing it to null sets it back
        /// to false, so the option is never shown without something to run.
        /// </summary>
        public static readonly BindableProperty ForgotPasswordCommandProperty = BindableProperty.Create(nameof(ForgotPasswordCommand), typeof(ICommand), typeof(AuthenticateControl), null, BindingMode.OneWay, propertyChanged: (bindable, oldVal, newVal) =>
        {
            var control = bindable as AuthenticateControl;
            if (newVal != null)
                control.ShowForgotPassword = true;
            else
                control.ShowForgotPassword = false;
        });
        public static readonly BindableProperty ActionButtonCommandProperty = BindableProperty.Create(nameof(ActionButtonCommand), typeof(ICommand), typeof(AuthenticateControl), null, BindingMode.OneWay);
        /// <summary>
        /// Private registration with a private setter: the constructor fills this command, and
        /// bindings can read it but not replace it.
        /// </summary>
        private static readonly BindableProperty NextButtonCommandProperty = BindableProperty.Create(nameof(NextButtonCommand), typeof(ICommand), typeof(AuthenticateControl), null, BindingMode.OneWay);
        /// <summary>
        /// The button starts in the Disactived state until IsButtonValidated becomes true.
        /// </summary>
        public static readonly BindableProperty ActionButtonStateTypeProperty = BindableProperty.Create(nameof(ActionButtonStateType), typeof(ButtonState.ButtonStateEnum), typeof(AuthenticateControl), ButtonState.ButtonStateEnum.Disactived, BindingMode.OneWay);
        /// <summary>
        /// Falls back to Keyboard.Default when the page sets no keyboard.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(AuthenticateControl), Keyboard.Default, BindingMode.OneWay);
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(AuthenticateControl), false, BindingMode.OneWay);
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(AuthenticateControl), false, BindingMode.OneWay);
        public string IconSource
        {
            get => (string)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }
        public string ValidatedIconSource
        {
            get => (string)GetValue(ValidatedIconSourceProperty);
            set => SetValue(ValidatedIconSourceProperty, value);
        }
        public string WarningIconSource
        {
            get => (string)GetValue(WarningIconSourceProperty);
            set => SetValue(WarningIconSourceProperty, value);
        }
        public bool IsValidated
        {
            get => (bool)GetValue(IsValidatedProperty);
            set => SetValue(IsValidatedProperty, value);
        }
        public double ShadowOpacity
        {
            get => (double)GetValue(ShadowOpacityProperty);
            set => SetValue(ShadowOpacityProperty, value);
        }

        public bool IsShowPassword
        {
            get => (bool)GetValue(IsShowPasswordProperty);
            set => SetValue(IsShowPasswordProperty, value);
        }

        public bool IsShowActionBtn
        {
            get => (bool)GetValue(IsShowActionBtnProperty);
            set => SetValue(IsShowActionBtnProperty, value);
        }

        public bool IsShowShadowEffect
        {
            get => (bool)GetValue(IsShowShadowEffectProperty);
            set => SetValue(IsShowShadowEffectProperty, value);
        }

        public bool IsButtonValidated
        {
            get => (bool)GetValue(IsButtonValidatedProperty);
            set => SetValue(IsButtonValidatedProperty, value);
        }
        public bool IsShowWarning
        {
            get => (bool)GetValue(IsShowWarningProperty);
            set => SetValue(IsShowWarningProperty, value);
        }

        public ICommand TextChanged
        {
            get => (ICommand)GetValue(TextChangedProperty);
            set => SetValue(TextChangedProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        /// <summary>
        /// Plain backing field rather than a bindable property; the setter raises OnPropertyChanged
        /// by hand so bindings that read AuthenReturnCommand see the command assigned in the
        /// constructor.
        /// </summary>
        private ICommand authenReturnCommand;
        public ICommand AuthenReturnCommand
        {
            get => authenReturnCommand;
            set
            {
                authenReturnCommand = value;
                OnPropertyChanged(nameof(AuthenReturnCommand));
            }
        }

        /// <summary>
        /// Outer command that AuthenReturnCommand calls on return; it receives authenEntry as its
        /// parameter rather than the text.
        /// </summary>
        public ICommand ReturnCommand
        {
            get => (ICommand)GetValue(ReturnCommandProperty);
            set => SetValue(ReturnCommandProperty, value);
        }

        public bool ShowForgotPassword
        {
            get => (bool)GetValue(ShowForgotPasswordProperty);
            private set => SetValue(ShowForgotPasswordProperty, value);
        }

        public ICommand ForgotPasswordCommand
        {
            get => (ICommand)GetValue(ForgotPasswordCommandProperty);
            set => SetValue(ForgotPasswordCommandProperty, value);
        }

        public ICommand ActionButtonCommand
        {
            get => (ICommand)GetValue(ActionButtonCommandProperty);
            set => SetValue(ActionButtonCommandProperty, value);
        }

        public ICommand NextButtonCommand
        {
            get => (ICommand)GetValue(NextButtonCommandProperty);
            private set => SetValue(NextButtonCommandProperty, value);
        }

        /// <summary>
        /// Normally driven by the IsButtonValidated callback, though it stays publicly settable.
        /// </summary>
        public ButtonState.ButtonStateEnum ActionButtonStateType
        {
            get => (ButtonState.ButtonStateEnum)GetValue(ActionButtonStateTypeProperty);
            set => SetValue(ActionButtonStateTypeProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public AuthenticateControl()
        {
            InitializeComponent();

            // iOS gets a lighter shadow, 0.15, while every other platform uses full opacity, 1.
            // This assignment runs on every construction, so it overrides the registered default
            // of ShadowOpacity.
            if (Device.RuntimePlatform == Device.iOS)
                ShadowOpacity = 0.15;
            else
                ShadowOpacity = 1;

            // Wraps the bound ActionButtonCommand and passes btnAction as the parameter.
            // EndClicked sits in finally so the button leaves its clicked state even when the
            // command is null or Execute throws.
            NextButtonCommand = new Command(() =>
            {
                try
                {
                    ActionButtonCommand?.Execute(btnAction);
                }
                finally
                {
                    btnAction.EndClicked();
                }
            });

            // Gates the return action: ReturnCommand runs only when IsValidated and
            // IsButtonValidated are both true. For example, IsValidated true with
            // IsButtonValidated false does nothing. The flags are read when the command runs, not
            // when it is built, so later binding changes take effect.
            AuthenReturnCommand = new Command(() =>
            {
                if (IsValidated && IsButtonValidated)
                    ReturnCommand?.Execute(authenEntry);
            });
        }
    }
}
