/*
 * Date picker that carries extra bindable visual settings (background, border, corner radius,
 * font, icon, padding and alignment) plus a per-instance key/value variable store. Both are
 * exposed through the BoundExtendProperty, ExtendProperty, TextExtendProperty and
 * IconExtendProperty interfaces. Each setting is a static BindableProperty registered against
 * DatePicker and read and written by a matching CLR property through GetValue/SetValue. The
 * upper-case properties return the registered names, so code holding only an interface reference
 * can address a setting by name. Within this class nothing reads the settings back except these
 * accessors. The constructors apply a named style resource.
 */
using Draritia.Core.UI.Properties;
using System.Collections.Generic;
using Xamarin.Forms;
using XF = Xamarin.Forms;

namespace Draritia.Core.UI.Controls {
    public class DatePicker : XF.DatePicker, BoundExtendProperty, ExtendProperty, TextExtendProperty, IconExtendProperty {

        /// <summary>
        /// Returns "BackgroundColor", the name the property was registered under, so interface code
        /// need not know the static field.
        /// </summary>
        public string BACKGROUND_COLOR {
            get {
                return BackgroundColorProperty.PropertyName;
            }
        }

        public string BACKGROUND_IMAGE {
            get {
                return BackgroundImageProperty.PropertyName;
            }
        }

        public string BORDER_COLOR {
            get {
                return BorderColorProperty.PropertyName;
            }
        }

        public string CORNER_RADIUS {
            get {
                return CornerRadiusProperty.PropertyName;
            }
        }

        public string BORDER_WIDTH {
            get {
                return BorderWidthProperty.PropertyName;
            }
        }

        public string FONT_ATTRIBUTES {
            get {
                return FontAttributesProperty.PropertyName;
            }
        }

        public string FONT_FAMILY {
            get {
                return FontFamilyProperty.PropertyName;
            }
        }

        public string FONT_SIZE {
            get {
                return FontSizeProperty.PropertyName;
            }
        }

        public string ICON_DOCK {
            get {
                return IconDockProperty.PropertyName;
            }
        }

        /// <summary>
        /// Maps to IconProperty, whose registered name is "Icon"; there is no separate path
        /// property.
        /// </summary>
        public string ICON_PATH {
            get {
                return IconProperty.PropertyName;
            }
        }

        public string ICON_SIZE {
            get {
                return IconSizeProperty.PropertyName;
            }
        }

        public string PADDING {
            get {
                return PaddingProperty.PropertyName;
            }
        }

        /// <summary>
        /// TextColorProperty is not declared here, so this returns the name of the property
        /// inherited from Xamarin.Forms.DatePicker.
        /// </summary>
        public string TEXT_COLOR {
            get {
                return TextColorProperty.PropertyName;
            }
        }

        public string X_ALIGN {
            get {
                return XAlignProperty.PropertyName;
            }
        }

        public string Y_ALIGN {
            get {
                return YAlignProperty.PropertyName;
            }
        }

        /// <summary>
        /// It shares its name with VisualElement.BackgroundColor but is a distinct property object,
        /// so values stored here are kept apart from the inherited one.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create("BackgroundColor", typeof(Color), typeof(DatePicker), default(Color));

        public static readonly BindableProperty BackgroundImageProperty =
            BindableProperty.Create("BackgroundImage", typeof(FileImageSource), typeof(DatePicker));

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(Color), typeof(DatePicker), default(Color));

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create("CornerRadius", typeof(int), typeof(DatePicker), 0);

        /// <summary>
        /// The default is written as (double)0 because BindableProperty.Create rejects a default
        /// whose type differs from the declared one, and a plain 0 would be an int.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create("BorderWidth", typeof(double), typeof(DatePicker), (double)0);

        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create("FontAttributes", typeof(FontAttributes), typeof(DatePicker), FontAttributes.None);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create("FontFamily", typeof(string), typeof(DatePicker));

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create("FontSize", typeof(double), typeof(DatePicker), (double)0);

        public static readonly BindableProperty IconProperty =
            BindableProperty.Create("Icon", typeof(FileImageSource), typeof(DatePicker));

        /// <summary>
        /// The icon docks left unless IconDock is changed.
        /// </summary>
        public static readonly BindableProperty IconDockProperty =
            BindableProperty.Create("IconDock", typeof(Dock), typeof(DatePicker), Dock.Left);

        /// <summary>
        /// The default is a zero width and height.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty =
            BindableProperty.Create("IconSize", typeof(Size), typeof(DatePicker), default(Size));

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create("Padding", typeof(Thickness), typeof(DatePicker), default(Thickness));

        /// <summary>
        /// XAlign and YAlign both start at Start until set or styled.
        /// </summary>
        public static readonly BindableProperty XAlignProperty =
            BindableProperty.Create("XAlign", typeof(TextAlignment), typeof(DatePicker), TextAlignment.Start);

        public static readonly BindableProperty YAlignProperty =
            BindableProperty.Create("YAlign", typeof(TextAlignment), typeof(DatePicker), TextAlignment.Start);

        /// <summary>
        /// Implemented explicitly, so it is reachable only through a TextExtendProperty reference.
        /// The setter stores the value with SetValue and then also passes it to the inherited
        /// TextColor setter.
        /// </summary>
        Color TextExtendProperty.TextColor {
            get {
                return (Color)GetValue(TextColorProperty);
            }
            set {
                SetValue(TextColorProperty, value);
                base.TextColor = value;
            }
        }

        /// <summary>
        /// Declared with the same name as the inherited member, so it hides it. Code typed as
        /// DatePicker reaches this bindable property, while code typed as a base class reaches the
        /// inherited one.
        /// </summary>
        public Color BackgroundColor {
            get {
                return (Color)GetValue(BackgroundColorProperty);
            }
            set {
                SetValue(BackgroundColorProperty, value);
            }
        }

        public FileImageSource BackgroundImage {
            get {
                return (FileImageSource)GetValue(BackgroundImageProperty);
            }
            set {
                SetValue(BackgroundImageProperty, value);
            }
        }

        public Color BorderColor {
            get {
                return (Color)GetValue(BorderColorProperty);
            }
            set {
                SetValue(BorderColorProperty, value);
            }
        }

        public int CornerRadius {
            get {
                return (int)GetValue(CornerRadiusProperty);
            }
            set {
                SetValue(CornerRadiusProperty, value);
            }
        }

        public double BorderWidth {
            get {
                return (double)GetValue(BorderWidthProperty);
            }
            set {
                SetValue(BorderWidthProperty, value);
            }
        }

        public FontAttributes FontAttributes {
            get {
                return (FontAttributes)GetValue(FontAttributesProperty);
            }
            set {
                SetValue(FontAttributesProperty, value);
            }
        }

        public string FontFamily {
            get {
                return (string)GetValue(FontFamilyProperty);
            }
            set {
                SetValue(FontFamilyProperty, value);
            }
        }

        /// <summary>
        /// FontSizeConverter lets XAML supply named sizes such as "Large" as well as plain numbers.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize {
            get {
                return (double)GetValue(FontSizeProperty);
            }
            set {
                SetValue(FontSizeProperty, value);
            }
        }

        public FileImageSource Icon {
            get {
                return (FileImageSource)GetValue(IconProperty);
            }
            set {
                SetValue(IconProperty, value);
            }
        }

        public Dock IconDock {
            get {
                return (Dock)GetValue(IconDockProperty);
            }
            set {
                SetValue(IconDockProperty, value);
            }
        }

        public Size IconSize {
            get {
                return (Size)GetValue(IconSizeProperty);
            }
            set {
                SetValue(IconSizeProperty, value);
            }
        }

        public Thickness Padding {
            get {
                return (Thickness)GetValue(PaddingProperty);
            }
            set {
                SetValue(PaddingProperty, value);
            }
        }

        public TextAlignment XAlign {
            get {
                return (TextAlignment)GetValue(XAlignProperty);
            }
            set {
                SetValue(XAlignProperty, value);
            }
        }

        public TextAlignment YAlign {
            get {
                return (TextAlignment)GetValue(YAlignProperty);
            }
            set {
                SetValue(YAlignProperty, value);
            }
        }

        public DatePicker() : this("Default.DatePicker.Style") { }
        /// <summary>
        /// The style key goes straight to the lookup; unlike the layout classes, there is no empty
        /// check first.
        /// </summary>
        public DatePicker(string style) {
            Style = Application.GetResource<Style>(style);
        }

        /// <summary>
        /// Backing store for the ExtendProperty variable methods. Keys use the default string
        /// comparer, so they are case-sensitive, and value types are boxed when stored.
        /// </summary>
        private IDictionary<string, object> iVariables = new Dictionary<string, object>();

        /// <summary>
        /// A missing key gives default(T), while a present one is cast to T. Example: after
        /// SetVariable("n", 5), GetVariable&lt;int&gt;("n") returns 5, GetVariable&lt;int&gt;("m")
        /// returns 0, and GetVariable&lt;long&gt;("n") throws InvalidCastException, because a boxed
        /// int cannot be unboxed as long.
        /// </summary>
        public T GetVariable<T>(string key) {
            if(HasVariable(key)) {
                return (T)iVariables[key];
            }
            return default;
        }

        public bool HasVariable(string key) {
            return iVariables.ContainsKey(key);
        }

        /// <summary>
        /// Removing an absent key does nothing; it returns this so calls can be chained.
        /// </summary>
        public ExtendProperty RemoveVariable(string key) {
            if(HasVariable(key)) {
                iVariables.Remove(key);
            }
            return this;
        }

        /// <summary>
        /// Indexer assignment adds a new key or overwrites an existing one, so only the last value
        /// set for a key is kept.
        /// </summary>
        public ExtendProperty SetVariable<T>(string key, T value) {
            iVariables[key] = value;
            return this;
        }
    }
}
