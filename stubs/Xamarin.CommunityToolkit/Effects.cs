// Stand-in for Xamarin.CommunityToolkit's ShadowEffect and TouchEffect (the package is not served
// here): the attached properties the XAML sets; a tap on the element runs TouchEffect.Command.
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public static class ShadowEffect
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.CreateAttached("Color", typeof(Color), typeof(ShadowEffect), Color.Default);

        public static readonly BindableProperty OpacityProperty =
            BindableProperty.CreateAttached("Opacity", typeof(double), typeof(ShadowEffect), -1.0);

        public static readonly BindableProperty RadiusProperty =
            BindableProperty.CreateAttached("Radius", typeof(double), typeof(ShadowEffect), -1.0);

        public static Color GetColor(BindableObject bindable) => (Color)bindable.GetValue(ColorProperty);

        public static void SetColor(BindableObject bindable, Color value) => bindable.SetValue(ColorProperty, value);

        public static double GetOpacity(BindableObject bindable) => (double)bindable.GetValue(OpacityProperty);

        public static void SetOpacity(BindableObject bindable, double value) => bindable.SetValue(OpacityProperty, value);

        public static double GetRadius(BindableObject bindable) => (double)bindable.GetValue(RadiusProperty);

        public static void SetRadius(BindableObject bindable, double value) => bindable.SetValue(RadiusProperty, value);
    }

    public static class TouchEffect
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null,
                propertyChanged: OnCommandChanged);

        public static ICommand GetCommand(BindableObject bindable) => (ICommand)bindable.GetValue(CommandProperty);

        public static void SetCommand(BindableObject bindable, ICommand value) => bindable.SetValue(CommandProperty, value);

        private static readonly ConditionalWeakTable<View, TapGestureRecognizer> iTaps = new ConditionalWeakTable<View, TapGestureRecognizer>();

        private static void OnCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is View view) || iTaps.TryGetValue(view, out _))
                return;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                var command = GetCommand(view);
                if (command != null && command.CanExecute(null))
                    command.Execute(null);
            };
            iTaps.Add(view, tap);
            view.GestureRecognizers.Add(tap);
        }
    }
}
