/*
 * Code-behind for a tab-style button whose icon name, icon colour and text colour follow its
 * IsActive state. Callers supply the enabled and disabled icon names and text colours, and set
 * IsActive. The overridden OnPropertyChanged watches IsActive and the two icon-name properties. It
 * then recomputes the derived IconName, IconColor and TextColor, which raise their own
 * notifications for the XAML to pick up.
 */
using System.Windows.Input;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.AdminInstaller
{
    using Color = Xamarin.Forms.Color;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabButton : ContentView
    {

        /// <summary>
        /// This is a plain field, not a bindable property. Its value is set only by updateIcon and
        /// reaches the XAML through the notification raised by the setter.
        /// </summary>
        string iconName = null;
        public string IconName
        {
            get
            {
                return iconName;
            }
            set
            {
                iconName = value;
                OnPropertyChanged(nameof(IconName));
            }
        }

        /// <summary>
        /// A change here, whether from the setter or from a binding, reaches the OnPropertyChanged
        /// override under this name and re-runs updateIcon.
        /// </summary>
        public static readonly BindableProperty EnableIconNameProperty =
        BindableProperty.Create(nameof(EnableIconName), typeof(string), typeof(TabButton), null, BindingMode.OneWay);

        public string EnableIconName
        {
            get => (string)GetValue(EnableIconNameProperty);
            set => SetValue(EnableIconNameProperty, value);
        }

        public static readonly BindableProperty DisableIconNameProperty =
       BindableProperty.Create(nameof(DisableIconName), typeof(string), typeof(TabButton), null, BindingMode.OneWay);

        public string DisableIconName
        {
            get => (string)GetValue(DisableIconNameProperty);
            set => SetValue(DisableIconNameProperty, value);
        }

        public static readonly BindableProperty IconColorProperty =
        BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(TabButton), null, BindingMode.OneWay);

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(TabButton), null, BindingMode.OneWay);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set
            {
                SetValue(TitleProperty, value);
                OnPropertyChanged(nameof(Title));
            }
        }

        Color textColor = Color.Black;
        public Color TextColor
        {
            get
            {
                return textColor;
            }
            set
            {
                textColor = value;
                OnPropertyChanged(nameof(TextColor));
            }
        }

        public static readonly BindableProperty EnableTextColorProperty =
        BindableProperty.Create(nameof(EnableTextColor), typeof(Color), typeof(TabButton), Color.Black, BindingMode.OneWay);

        public Color EnableTextColor
        {
            get => (Color)GetValue(EnableTextColorProperty);
            set
            {
                SetValue(EnableTextColorProperty, value);
                OnPropertyChanged(nameof(EnableTextColor));
            }
        }

        public static readonly BindableProperty DisableTextColorProperty =
        BindableProperty.Create(nameof(DisableTextColor), typeof(Color), typeof(TabButton), Color.Silver, BindingMode.OneWay);

        public Color DisableTextColor
        {
            get => (Color)GetValue(DisableTextColorProperty);
            set
            {
                SetValue(DisableTextColorProperty, value);
                OnPropertyChanged(nameof(DisableTextColor));
            }
        }

        public static readonly BindableProperty TapCommandProperty =
        BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(TabButton), null, BindingMode.OneWay);

        public ICommand TapCommand
        {
            get => (ICommand)GetValue(TapCommandProperty);
            set
            {
                SetValue(TapCommandProperty, value);
                OnPropertyChanged(nameof(TapCommand));
            }
        }

        public static readonly BindableProperty IsActiveProperty =
        BindableProperty.Create(nameof(IsActive), typeof(bool), typeof(TabButton), false, BindingMode.TwoWay);

        public bool IsActive
        {
            get => (bool)GetValue(IsActiveProperty);
            set
            {
                // SetValue notifies only when the value changes. The extra call below makes every
                // assignment through this setter recompute the icon and text colour, even when the
                // value is unchanged.
                SetValue(IsActiveProperty, value);
                OnPropertyChanged(nameof(IsActive));
            }
        }

        public TabButton()
        {
            // False equals the default, but the setter's explicit notification still runs
            // updateIcon and sets TextColor to DisableTextColor before the XAML loads. Both icon
            // names are still null at this point, so IconName starts null.
            IsActive = false;
            InitializeComponent();

        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(IsActive))
            {
                updateIcon();
                // With the default colours, IsActive true gives Black and false gives Silver.
                TextColor = IsActive ? EnableTextColor : DisableTextColor;
            }

            // Only the icon is refreshed here, because TextColor depends on IsActive rather than
            // on the icon names.
            if (propertyName == nameof(EnableIconName) || propertyName == nameof(DisableIconName))
                updateIcon();

        }

        void updateIcon()
        {
            // When active, the icon is EnableIconName. When inactive, it is DisableIconName unless
            // that is null or empty. For example, Enable "a", Disable null and IsActive false
            // gives "a".
            IconName = IsActive ? EnableIconName : string.IsNullOrEmpty(DisableIconName) ? EnableIconName : DisableIconName;
            // The icon reuses the text colours, so the icon and the label share one colour per
            // state.
            IconColor = IsActive ? EnableTextColor : DisableTextColor;
        }
    }
}
