/*
 * A reusable Xamarin.Forms view that shows a title, some text and an optional icon, and runs a
 * caller-supplied action when tapped. Most settings are bindable properties, and three of them
 * have change callbacks that derive other state: the requested height sets the icon size, the icon
 * source switches the icon on or off, and the title colour is written straight onto the label.
 * IconSize, EnableIcon and TextIconBound are plain properties that hold these derived values and
 * raise change notifications. The constructor builds ClickedCommand, which awaits ButtonSelectTask
 * or else runs ButtonSelectCommand, and uses a flag to ignore taps while a run is still in
 * progress.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class ButtonWithTitle : ContentView
    {
        /// <summary>
        /// Requested height of the control. Changing it recalculates IconSize through
        /// RequestHeightChanged.
        /// </summary>
        public static readonly BindableProperty RequestHeightProperty
                    = BindableProperty.Create(nameof(RequestHeight),
                                       typeof(double),
                                       typeof(ButtonWithTitle),
                                       40.0,
                                       defaultBindingMode: BindingMode.TwoWay, propertyChanged: RequestHeightChanged);

        /// <summary>
        /// Sets the icon size to half the height plus 5, so 40 gives 25 and 60 gives 35.
        /// Xamarin.Forms does not call this for the default value, so the initial icon size is set
        /// by hand on the iconSize field.
        /// </summary>
        private static void RequestHeightChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ButtonWithTitle selectButton)
            {
                try
                {
                    selectButton.IconSize = (double)newValue / 2 + 5;
                }
                catch (System.Exception ex)
                {
                    // If the cast fails, the error is only logged and IconSize keeps its previous
                    // value.
                    Log.Info("ButtonWithTitle", "error when parsing custom heigt request: " + ex);
                }
            }
        }

        /// <summary>
        /// Height Access: Custom Height
        /// </summary>
        public double RequestHeight
        {
            get { return (double)GetValue(RequestHeightProperty); }
            set { SetValue(RequestHeightProperty, value); }
        }

        /// <summary>
        /// Starts at 25, the size the default height of 40 would produce (40 / 2 + 5).
        /// </summary>
        double iconSize = 25.0;

        /// <summary>
        /// Custom Icon Size
        /// </summary>
        public double IconSize
        {
            get => iconSize;
            set
            {
                iconSize = value;
                OnPropertyChanged(nameof(IconSize));
            }
        }
        /// <summary>
        /// Set only from IconImageChanged. Starting as false matches the default null IconSource.
        /// </summary>
        bool enableIcon = false;
        public bool EnableIcon
        {
            get => enableIcon;
            set
            {
                enableIcon = value;
                OnPropertyChanged(nameof(EnableIcon));
            }
        }
        public static readonly BindableProperty IconSourceProperty =
            BindableProperty.Create(nameof(IconSource),
                                    typeof(ImageSource),
                                    typeof(ButtonWithTitle),
                                    null,
                                    defaultBindingMode: BindingMode.TwoWay, propertyChanged: IconImageChanged);

        private static void IconImageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ButtonWithTitle buttonSelect)
            {
                // Any non-null source shows the icon, and setting the source back to null hides it
                // again.
                buttonSelect.EnableIcon = newValue != null;
            }
        }

        /// <summary>
        /// Icon source
        /// </summary>
        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text),
                                    typeof(string),
                                    typeof(ButtonWithTitle),
                                    null,
                                    defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// Unlike most wrappers here, this setter has a side effect before storing the value.
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                // Null or empty text shrinks the TextIconBound width from 0.5 to 0.2. This only
                // happens when Text is assigned through this property; a binding or a direct
                // SetValue on TextProperty skips the check.
                if (string.IsNullOrEmpty(value))
                {
                    this.TextIconBound = new Rectangle(1, 0, 0.2, 1);
                }
                SetValue(TextProperty, value);
            }
        }
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title),
                                    typeof(string),
                                    typeof(ButtonWithTitle),
                                    null,
                                    defaultBindingMode: BindingMode.TwoWay);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        /// Integer size values with defaults of 30 here and 130 for CustomWidth below. No callbacks
        /// are attached.
        /// </summary>
        public static readonly BindableProperty CustomHeightProperty =
            BindableProperty.Create(nameof(CustomHeight),
                                    typeof(int),
                                    typeof(ButtonWithTitle),
                                    defaultValue: 30,
                                    defaultBindingMode: BindingMode.TwoWay);

        public int CustomHeight
        {
            get => (int)GetValue(CustomHeightProperty);
            set => SetValue(CustomHeightProperty, value);
        }

        public static readonly BindableProperty CustomWidthProperty =
            BindableProperty.Create(nameof(CustomWidth),
                                    typeof(int),
                                    typeof(ButtonWithTitle),
                                    defaultValue: 130,
                                    defaultBindingMode: BindingMode.TwoWay);

        public int CustomWidth
        {
            get => (int)GetValue(CustomWidthProperty);
            set => SetValue(CustomWidthProperty, value);
        }

        /// <summary>
        /// Used on tap only when ButtonSelectTask is null.
        /// </summary>
        public static readonly BindableProperty ButtonSelectCommandProperty =
            BindableProperty.Create(nameof(ButtonSelectCommand),
                                    typeof(ICommand),
                                    typeof(ButtonWithTitle),
                                    null,
                                    defaultBindingMode: BindingMode.OneWay);

        public System.Windows.Input.ICommand ButtonSelectCommand
        {
            get => (ICommand)GetValue(ButtonSelectCommandProperty);
            set => SetValue(ButtonSelectCommandProperty, value);
        }


        /// <summary>
        /// Receives the tap parameter. Its returned Task is awaited, so further taps are ignored
        /// until it completes.
        /// </summary>
        public static readonly BindableProperty ButtonSelectTaskProperty =
            BindableProperty.Create(nameof(ButtonSelectTask),
                                    typeof(Func<object, Task>),
                                    typeof(ButtonWithTitle),
                                    null,
                                    defaultBindingMode: BindingMode.OneWay);

        public Func<object, Task> ButtonSelectTask
        {
            get => (Func<object, Task>)GetValue(ButtonSelectTaskProperty);
            set => SetValue(ButtonSelectTaskProperty, value);
        }

        /// <summary>
        /// OneWayToSource with a private setter: the control creates this command itself and pushes
        /// it out to whatever is bound, so the bound source can trigger the same tap handling.
        /// </summary>
        static readonly BindableProperty ClickedCommandProperty =
            BindableProperty.Create(nameof(ClickedCommand),
                                    typeof(ICommand),
                                    typeof(ButtonWithTitle),
                                    defaultBindingMode: BindingMode.OneWayToSource);


        public ICommand ClickedCommand
        {
            get => (ICommand)GetValue(ClickedCommandProperty);
            private set => SetValue(ClickedCommandProperty, value);
        }

        public static readonly BindableProperty TitleTextColorProperty =
            BindableProperty.Create(nameof(TitleTextColor),
                                    typeof(Xamarin.Forms.Color),
                                    typeof(ButtonWithTitle),
                                    null,
                                    defaultBindingMode: BindingMode.TwoWay, propertyChanged: TitleTextColorChanged);

        /// <summary>
        /// Writes the colour directly onto the titleLabel element instead of relying on a binding.
        /// It acts only when the new value is a Color.
        /// </summary>
        private static void TitleTextColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ButtonWithTitle buttonWithTitle && newValue != null && newValue is Xamarin.Forms.Color color)
            {
                buttonWithTitle.titleLabel.TextColor = color;
            }
        }

        public Xamarin.Forms.Color TitleTextColor
        {
            get => (Xamarin.Forms.Color)GetValue(TitleTextColorProperty);
            set => SetValue(TitleTextColorProperty, value);
        }

        public static readonly BindableProperty TitlePaddingProperty =
            BindableProperty.Create(nameof(FieldPadding),
                                    typeof(Thickness),
                                    typeof(HeaderTitle),
                                    defaultValue: new Thickness(10, 0),
                                    defaultBindingMode: BindingMode.TwoWay);

        public Thickness FieldPadding
        {
            get => (Thickness)GetValue(TitlePaddingProperty);
            set => SetValue(TitlePaddingProperty, value);
        }

        /// <summary>
        /// Stored bounds: x 1, y 0, width 0.5, height 1. The Text setter replaces it with a width
        /// of 0.2 when the text is empty.
        /// </summary>
        Rectangle textIconBound = new Rectangle(1, 0, 0.5, 1);

        public Rectangle TextIconBound
        {
            get => textIconBound;
            set
            {
                textIconBound = value;
                OnPropertyChanged(nameof(TextIconBound));
            }
        }

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor),
                                    typeof(Xamarin.Forms.Color),
                                    typeof(ButtonWithTitle),
                                    Color.BlueText,
                                    defaultBindingMode: BindingMode.TwoWay);
        public Xamarin.Forms.Color TextColor
        {
            get => (Xamarin.Forms.Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        /// <summary>
        /// Defaults to true and has no change callback or validation.
        /// </summary>
        public static readonly BindableProperty ShowNextIconProperty
                    = BindableProperty.Create(nameof(ShowNextIcon),
                                       typeof(bool),
                                       typeof(ButtonWithTitle),
                                       true, propertyChanged: null,
                                       defaultBindingMode: BindingMode.TwoWay, validateValue: null);

        public bool ShowNextIcon
        {
            get { return (bool)GetValue(ShowNextIconProperty); }
            set { SetValue(ShowNextIconProperty, value); }
        }
        /// <summary>
        /// Shared across all runs of ClickedCommand and blocks a new run while one is in progress.
        /// </summary>
        bool IsRuningCommand;
        public ButtonWithTitle()
        {
            // Every tap passes through this handler, which forwards the command parameter as
            // model.
            ClickedCommand = new Command<object>(async model =>
            {
                // A tap that arrives while an earlier task is still being awaited returns at once.
                // For example, taps made during a two-second task are all dropped.
                if (IsRuningCommand) { return; }
                try
                {
                    IsRuningCommand = true;
                    // If both ButtonSelectTask and ButtonSelectCommand are set, the task takes
                    // precedence. If neither is set, the tap only toggles the flag.
                    if (ButtonSelectTask != null)
                    {
                        await this.ButtonSelectTask(model);
                    }
                    else if (ButtonSelectCommand != null)
                    {
                        // Execute is not awaited, so the flag is cleared as soon as Execute
                        // returns. Any asynchronous work the command starts on its own is not
                        // covered by the guard.
                        this.ButtonSelectCommand.Execute(model);
                    }
                }
                finally
                {
                    // Because this is in a finally block, the flag is reset even when the task
                    // throws, so later taps are accepted again.
                    IsRuningCommand = false;
                }
            });
            // Called after ClickedCommand is assigned, so the command already exists when the XAML
            // elements are created.
            InitializeComponent();
        }
    }
}
