/*
 * A reusable Xamarin.Forms view for entering an email and a URL, exposing its state and callbacks
 * as bindable properties. Most properties pass values through unchanged. Two change callbacks
 * derive other state: IsButtonValidated drives ActionButtonStateType, and ForgotPasswordCommand
 * drives ShowForgotPassword. The constructor builds the internal commands. NextButtonCommand
 * forwards to ActionButtonCommand only when both the email and the URL are validated, and it ends
 * the button's click state whether or not it forwards. The focus commands switch the Android
 * soft-input mode, and losing focus on the URL entry forces a re-measure and re-layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using App.Security;
using Application = Xamarin.Forms.Application;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Authentication
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class NewAuthenticateControl : ContentView
    {
        /// <summary>
        /// The three icon sources default to null and bind TwoWay, so a view model sees any change
        /// the control makes.
        /// </summary>
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(string), typeof(NewAuthenticateControl), default(string), BindingMode.TwoWay);

        public static readonly BindableProperty ValidatedIconSourceProperty = BindableProperty.Create(nameof(ValidatedIconSource), typeof(string), typeof(NewAuthenticateControl), default(string), BindingMode.TwoWay);

        public static readonly BindableProperty WarningIconSourceProperty = BindableProperty.Create(nameof(WarningIconSource), typeof(string), typeof(NewAuthenticateControl), default(string), BindingMode.TwoWay);

        public static readonly BindableProperty IsValidatedEmailProperty = BindableProperty.Create(nameof(IsValidatedEmail), typeof(bool), typeof(NewAuthenticateControl), default(bool), BindingMode.TwoWay);

        public static readonly BindableProperty IsValidatedUrlProperty = BindableProperty.Create(nameof(IsValidatedUrl), typeof(bool), typeof(NewAuthenticateControl), default(bool), BindingMode.TwoWay);

        public static readonly BindableProperty ShadowOpacityProperty = BindableProperty.Create(nameof(ShadowOpacity), typeof(double), typeof(NewAuthenticateControl), default(double), BindingMode.TwoWay);

        /// <summary>
        /// Password visibility starts off (false), while the action button and the shadow effect
        /// start shown (true).
        /// </summary>
        public static readonly BindableProperty IsShowPasswordProperty = BindableProperty.Create(nameof(IsShowPassword), typeof(bool), typeof(NewAuthenticateControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsShowActionBtnProperty = BindableProperty.Create(nameof(IsShowActionBtn), typeof(bool), typeof(NewAuthenticateControl), true, BindingMode.TwoWay);

        public static readonly BindableProperty IsShowShadowEffectProperty = BindableProperty.Create(nameof(IsShowShadowEffect), typeof(bool), typeof(NewAuthenticateControl), true, BindingMode.TwoWay);

        /// <summary>
        /// The callback maps true to Actived and false to Disactived. Callbacks fire only when the
        /// value actually changes, so the initial false never runs it; ActionButtonStateType's
        /// default of Disactived already matches. Example: a binding pushes true, so the state
        /// becomes Actived; a later false sets it back to Disactived.
        /// </summary>
        public static readonly BindableProperty IsButtonValidatedProperty = BindableProperty.Create(nameof(IsButtonValidated), typeof(bool), typeof(NewAuthenticateControl), false, propertyChanged: (bindable, oldVal, newVal) =>
        {
            var control = (NewAuthenticateControl)bindable;
            if ((bool)newVal)
            {
                control.ActionButtonStateType = ButtonState.ButtonStateEnum.Actived;
            }
            else
            {
                control.ActionButtonStateType = ButtonState.ButtonStateEnum.Disactived;
            }
        }, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IsShowWarningProperty = BindableProperty.Create(nameof(IsShowWarning), typeof(bool), typeof(NewAuthenticateControl), false, BindingMode.TwoWay);

        /// <summary>
        /// Command hooks for text changes. They are null until a host binds them.
        /// </summary>
        public static readonly BindableProperty EmailTextChangedProperty = BindableProperty.Create(nameof(EmailTextChanged), typeof(ICommand), typeof(NewAuthenticateControl), null, BindingMode.TwoWay);

        public static readonly BindableProperty UrlTextChangedProperty = BindableProperty.Create(nameof(UrlTextChanged), typeof(ICommand), typeof(NewAuthenticateControl), null, BindingMode.TwoWay);

        /// <summary>
        /// No binding mode is given for EmailText or UrlText, so both use the BindableProperty
        /// default of OneWay, unlike most properties here.
        /// </summary>
        public static readonly BindableProperty EmailTextProperty = BindableProperty.Create(nameof(EmailText), typeof(string), typeof(NewAuthenticateControl), null);

        public static readonly BindableProperty UrlTextProperty = BindableProperty.Create(nameof(UrlText), typeof(string), typeof(NewAuthenticateControl));

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(NewAuthenticateControl), null, BindingMode.TwoWay);

        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(nameof(ReturnCommand), typeof(ICommand), typeof(NewAuthenticateControl), null, BindingMode.TwoWay);

        /// <summary>
        /// This field is not public and the property has a private setter. Its only writer is the
        /// ForgotPasswordCommand callback below, so callers control it by setting that command.
        /// </summary>
        static readonly BindableProperty ShowForgotPasswordProperty = BindableProperty.Create(nameof(ShowForgotPassword), typeof(bool), typeof(NewAuthenticateControl), default(bool), BindingMode.TwoWay);

        /// <summary>
        /// A non-null command shows the forgot-password option and null hides it. Because the
        /// default is null and callbacks skip unchanged values, ShowForgotPassword stays false
        /// until a command is assigned.
        /// </summary>
        public static readonly BindableProperty ForgotPasswordCommandProperty = BindableProperty.Create(nameof(ForgotPasswordCommand), typeof(ICommand), typeof(NewAuthenticateControl), null, BindingMode.TwoWay, propertyChanged: (bindable, oldVal, newVal) =>
        {
            var control = (NewAuthenticateControl)bindable;
            if (newVal != null)
            {
                control.ShowForgotPassword = true;
            }
            else
            {
                control.ShowForgotPassword = false;
            }
        });

        public static readonly BindableProperty ActionButtonCommandProperty = BindableProperty.Create(nameof(ActionButtonCommand), typeof(ICommand), typeof(NewAuthenticateControl), default(ICommand), BindingMode.TwoWay);

        /// <summary>
        /// This backing field is a plain field, not a bindable property, so the setter of
        /// AuthenReturnCommand has to raise PropertyChanged itself.
        /// </summary>
        ICommand authenReturnCommand;
        /// <summary>
        /// The constructor assigns NextButtonCommand through a private setter. Outside code can
        /// read it or bind to it, but cannot replace it.
        /// </summary>
        static readonly BindableProperty NextButtonCommandProperty = BindableProperty.Create(nameof(NextButtonCommand), typeof(ICommand), typeof(NewAuthenticateControl), default(ICommand), BindingMode.TwoWay);

        /// <summary>
        /// The default of Disactived agrees with IsButtonValidated defaulting to false, so the
        /// button starts inactive.
        /// </summary>
        public static readonly BindableProperty ActionButtonStateTypeProperty = BindableProperty.Create(nameof(ActionButtonStateType), typeof(ButtonState.ButtonStateEnum), typeof(NewAuthenticateControl), ButtonState.ButtonStateEnum.Disactived, BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(NewAuthenticateControl), Keyboard.Default, BindingMode.TwoWay);

        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(NewAuthenticateControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsReadOnlyUrlProperty = BindableProperty.Create(nameof(IsReadOnlyUrl), typeof(bool), typeof(NewAuthenticateControl), false, BindingMode.TwoWay);

        /// <summary>
        /// The four focus-related command properties have no default value. Each one is null until
        /// the constructor assigns it.
        /// </summary>
        public static readonly BindableProperty OnEmailEntryFocusedProperty = BindableProperty.Create(nameof(OnEmailEntryFocused), typeof(ICommand), typeof(CyrodorEntry));

        public static readonly BindableProperty OnEmailEntryUnFocusedProperty = BindableProperty.Create(nameof(OnEmailEntryUnFocused), typeof(ICommand), typeof(CyrodorEntry));

        public static readonly BindableProperty OnUrlEntryUnFocusedProperty = BindableProperty.Create(nameof(OnUrlEntryUnFocused), typeof(ICommand), typeof(CyrodorEntry));

        public static readonly BindableProperty OnUrlEntryFocusedProperty = BindableProperty.Create(nameof(OnUrlEntryFocused), typeof(ICommand), typeof(CyrodorEntry));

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

        public bool IsValidatedEmail
        {
            get => (bool)GetValue(IsValidatedEmailProperty);
            set => SetValue(IsValidatedEmailProperty, value);
        }

        public bool IsValidatedUrl
        {
            get => (bool)GetValue(IsValidatedUrlProperty);
            set => SetValue(IsValidatedUrlProperty, value);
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

        public ICommand EmailTextChanged
        {
            get => (ICommand)GetValue(EmailTextChangedProperty);
            set => SetValue(EmailTextChangedProperty, value);
        }

        public ICommand UrlTextChanged
        {
            get => (ICommand)GetValue(UrlTextChangedProperty);
            set => SetValue(UrlTextChangedProperty, value);
        }

        public string EmailText
        {
            get => (string)GetValue(EmailTextProperty);
            set => SetValue(EmailTextProperty, value);
        }

        public string UrlText
        {
            get => (string)GetValue(UrlTextProperty);
            set => SetValue(UrlTextProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        /// <summary>
        /// Every set raises PropertyChanged, even when the same command is assigned again.
        /// </summary>
        public ICommand AuthenReturnCommand
        {
            get => authenReturnCommand;
            set
            {
                authenReturnCommand = value;
                OnPropertyChanged(nameof(AuthenReturnCommand));
            }
        }

        public ICommand ReturnCommand
        {
            get => (ICommand)GetValue(ReturnCommandProperty);
            set => SetValue(ReturnCommandProperty, value);
        }

        /// <summary>
        /// Reflects whether ForgotPasswordCommand is non-null, and is kept in sync by that
        /// property's callback.
        /// </summary>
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

        public bool IsReadOnlyUrl
        {
            get => (bool)GetValue(IsReadOnlyUrlProperty);
            set => SetValue(IsReadOnlyUrlProperty, value);
        }

        public ICommand OnEmailEntryFocused
        {
            get => (ICommand)GetValue(OnEmailEntryFocusedProperty);
            set => SetValue(OnEmailEntryFocusedProperty, value);
        }

        public ICommand OnEmailEntryUnFocused
        {
            get => (ICommand)GetValue(OnEmailEntryUnFocusedProperty);
            set => SetValue(OnEmailEntryUnFocusedProperty, value);
        }

        public ICommand OnUrlEntryUnFocused
        {
            get => (ICommand)GetValue(OnUrlEntryUnFocusedProperty);
            set => SetValue(OnUrlEntryUnFocusedProperty, value);
        }

        public ICommand OnUrlEntryFocused
        {
            get => (ICommand)GetValue(OnUrlEntryFocusedProperty);
            set => SetValue(OnUrlEntryFocusedProperty, value);
        }

        public NewAuthenticateControl()
        {
            // InitializeComponent must run first so that the named elements from markup, such as
            // btnAction, exist before the commands below use them.
            InitializeComponent();

            // The shadow opacity is chosen per platform: 0.15 on iOS and 1.0 elsewhere. It is set
            // after markup loading, so it replaces any value assigned during InitializeComponent.
            // A TwoWay binding can still change it later.
            if (Device.RuntimePlatform == Device.iOS)
            {
                ShadowOpacity = 0.15;
            }
            else
            {
                ShadowOpacity = 1.0;
            }

            // Runs ActionButtonCommand with btnAction as the parameter only when IsValidatedEmail
            // and IsValidatedUrl are both true. If either is false, nothing is executed.
            NextButtonCommand = new Command(() =>
            {
                try
                {
                    if (this.IsValidatedEmail &&
                        this.IsValidatedUrl)
                    {
                        ActionButtonCommand?.Execute(btnAction);
                    }
                }
                finally
                {
                    // The finally block ends the button's click state in every case: when the
                    // action runs, when validation blocks it, and when Execute throws. An
                    // exception from Execute still propagates after EndClicked runs.
                    btnAction.EndClicked();
                }
            });
            // Losing focus on the URL entry re-measures and re-lays out the control directly on
            // the invoking thread, rather than going through ResetPosition.
            OnUrlEntryUnFocused = new Command(() => ReDrawControlAction());

            // Focusing either entry switches the Android window to Resize mode, so the layout
            // shrinks above the soft keyboard instead of being panned.
            OnEmailEntryFocused = new Command(() =>
              Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize));
            OnUrlEntryFocused = new Command(() =>
              Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize));
      
            // Only losing focus on the email entry switches back to Pan mode. Losing focus on the
            // URL entry leaves Resize in place and triggers a redraw instead.
            OnEmailEntryUnFocused = new Command(() =>
                Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan));
        }

        /// <summary>
        /// Does the same invalidation as ReDrawControlAction, but routes it through
        /// AccessHelper.RunOnMainThread instead of running it inline. The second argument is passed
        /// as null.
        /// </summary>
        public void ResetPosition()
        {
            AccessHelper.RunOnMainThread(() =>
            {
                // Measure is invalidated before layout, so the next layout pass works from a
                // freshly computed size.
                this.InvalidateMeasure();
                this.InvalidateLayout();
            }, null);
        }

        /// <summary>
        /// Used by OnUrlEntryUnFocused, this marks the control's measure and layout stale so that
        /// it is redrawn on the next layout pass.
        /// </summary>
        void ReDrawControlAction()
        {
            this.InvalidateMeasure();
            this.InvalidateLayout();
        }
    }
}
