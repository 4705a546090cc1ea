// Stand-in for IntelliAbb.Xamarin.Controls' Checkbox (the package is not served here): a box drawn
// with a Frame that a tap checks and unchecks.
using System;
using Xamarin.Forms;

namespace IntelliAbb.Xamarin.Controls
{
    public enum Shape
    {
        Circle,
        Rectangle
    }

    public class Checkbox : ContentView
    {
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(Checkbox), false, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((Checkbox)b).OnCheckedChanged());

        public static readonly BindableProperty ShapeProperty =
            BindableProperty.Create(nameof(Shape), typeof(Shape), typeof(Checkbox), Shape.Rectangle,
                propertyChanged: (b, o, n) => ((Checkbox)b).UpdateBox());

        public static readonly BindableProperty CheckColorProperty =
            BindableProperty.Create(nameof(CheckColor), typeof(Color), typeof(Checkbox), Color.Default,
                propertyChanged: (b, o, n) => ((Checkbox)b).UpdateBox());

        public static readonly BindableProperty FillColorProperty =
            BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(Checkbox), Color.Default,
                propertyChanged: (b, o, n) => ((Checkbox)b).UpdateBox());

        public static readonly BindableProperty OutlineColorProperty =
            BindableProperty.Create(nameof(OutlineColor), typeof(Color), typeof(Checkbox), Color.Default,
                propertyChanged: (b, o, n) => ((Checkbox)b).UpdateBox());

        public static readonly BindableProperty OutlineWidthProperty =
            BindableProperty.Create(nameof(OutlineWidth), typeof(float), typeof(Checkbox), 1f);

        private readonly Frame iBox;
        private readonly BoxView iCheck;

        public Checkbox()
        {
            iCheck = new BoxView { Margin = new Thickness(4) };
            iBox = new Frame { Padding = 0, HasShadow = false, Content = iCheck };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                if (IsEnabled)
                    IsChecked = !IsChecked;
            };
            GestureRecognizers.Add(tap);
            Content = iBox;
            UpdateBox();
        }

        public event EventHandler<TappedEventArgs> IsCheckedChanged;

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public Shape Shape
        {
            get { return (Shape)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        public Color CheckColor
        {
            get { return (Color)GetValue(CheckColorProperty); }
            set { SetValue(CheckColorProperty, value); }
        }

        public Color FillColor
        {
            get { return (Color)GetValue(FillColorProperty); }
            set { SetValue(FillColorProperty, value); }
        }

        public Color OutlineColor
        {
            get { return (Color)GetValue(OutlineColorProperty); }
            set { SetValue(OutlineColorProperty, value); }
        }

        public float OutlineWidth
        {
            get { return (float)GetValue(OutlineWidthProperty); }
            set { SetValue(OutlineWidthProperty, value); }
        }

        private void OnCheckedChanged()
        {
            UpdateBox();
            IsCheckedChanged?.Invoke(this, new TappedEventArgs(IsChecked));
        }

        private void UpdateBox()
        {
            if (iBox == null)
                return;
            iBox.CornerRadius = Shape == Shape.Circle ? 1000 : 0;
            iBox.BorderColor = OutlineColor;
            iBox.BackgroundColor = IsChecked ? FillColor : Color.Transparent;
            iCheck.Color = CheckColor;
            iCheck.CornerRadius = Shape == Shape.Circle ? 1000 : 0;
            iCheck.IsVisible = IsChecked;
        }
    }
}
