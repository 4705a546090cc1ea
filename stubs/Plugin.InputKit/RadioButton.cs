// Stand-in for Xamarin.Forms.InputKit's RadioButton (the package is not served here): a circle and
// a label; a tap checks it and raises Clicked.
using System;
using Xamarin.Forms;

namespace Plugin.InputKit.Shared.Controls
{
    public class RadioButton : StackLayout
    {
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(RadioButton), false, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((RadioButton)b).UpdateLook());

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(RadioButton), null,
                propertyChanged: (b, o, n) => ((RadioButton)b).iLabel.Text = (string)n);

        public static readonly BindableProperty CircleColorProperty =
            BindableProperty.Create(nameof(CircleColor), typeof(Color), typeof(RadioButton), Color.Gray,
                propertyChanged: (b, o, n) => ((RadioButton)b).UpdateLook());

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(RadioButton), Color.Accent,
                propertyChanged: (b, o, n) => ((RadioButton)b).UpdateLook());

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(RadioButton), Color.Default,
                propertyChanged: (b, o, n) => ((RadioButton)b).iLabel.TextColor = (Color)n);

        private readonly Frame iCircle;
        private readonly BoxView iDot;
        private readonly Label iLabel;

        public RadioButton()
        {
            Orientation = StackOrientation.Horizontal;
            iDot = new BoxView { WidthRequest = 10, HeightRequest = 10, CornerRadius = 5, Margin = new Thickness(4) };
            iCircle = new Frame { Padding = 0, HasShadow = false, CornerRadius = 9, WidthRequest = 18, HeightRequest = 18, Content = iDot, VerticalOptions = LayoutOptions.Center };
            iLabel = new Label { VerticalOptions = LayoutOptions.Center };
            Children.Add(iCircle);
            Children.Add(iLabel);
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                if (!IsEnabled)
                    return;
                IsChecked = true;
                Clicked?.Invoke(this, EventArgs.Empty);
            };
            GestureRecognizers.Add(tap);
            UpdateLook();
        }

        public event EventHandler Clicked;

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Color CircleColor
        {
            get { return (Color)GetValue(CircleColorProperty); }
            set { SetValue(CircleColorProperty, value); }
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        private void UpdateLook()
        {
            if (iCircle == null)
                return;
            iCircle.BorderColor = CircleColor;
            iDot.Color = Color;
            iDot.IsVisible = IsChecked;
        }
    }
}
