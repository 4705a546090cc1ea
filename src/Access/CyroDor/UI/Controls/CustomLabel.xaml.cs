/*
 * Label with three extra bindable values: a bounds rectangle, a second text string and an image
 * scale. None of them is read inside this class. They only hold values set by bindings or code,
 * for other code to read.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls {
    public class CustomLabel : Label {

        /// <summary>
        /// With no default given, bounds that were never set read back as an empty Rectangle.
        /// </summary>
        public static readonly BindableProperty LabelBoundsProperty =
              BindableProperty.Create("LabelBounds", typeof(Rectangle), typeof(CustomLabel), null);

        public static readonly BindableProperty CustomTextProperty =
            BindableProperty.Create("CustomText",typeof(string), typeof(CustomLabel), null);

        /// <summary>
        /// The scale starts at 1.0, which means unscaled until something sets it.
        /// </summary>
        public static readonly BindableProperty ImageScaleProperty =
          BindableProperty.Create("ImageScale", typeof(double), typeof(CustomLabel), 1.0d);

        

        public Rectangle LabelBounds {
            get {
                return (Rectangle)GetValue(LabelBoundsProperty);
            }
            set {
                SetValue(LabelBoundsProperty, value);
            }
        }

        public string CustomText {
            get {
                return (string)GetValue(CustomTextProperty);
            }
            set {
                SetValue(CustomTextProperty, value);
            }
        }

        public double ImageScale {
            get {
                return (double)GetValue(ImageScaleProperty);
            }
            set {
                SetValue(ImageScaleProperty, value);
            }
        }

    }
}
