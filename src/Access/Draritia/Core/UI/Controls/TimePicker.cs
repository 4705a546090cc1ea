/*
 * A time picker that carries extra styling values (background image, border, corner radius, font,
 * icon, padding and text alignment) as two-way bindable properties, plus a per-instance key/value
 * store for arbitrary data. The upper-case string properties return the registered names of those
 * bindable properties, so callers can refer to them without literal strings. Both constructors end
 * in the one that looks up a named Style through Application.GetResource and assigns it; the
 * parameterless one supplies "Default.TimePicker.Style". The variable methods all share one
 * private dictionary, and the mutators return the instance for chaining.
 */
using System.Collections.Generic;
using Draritia.Core.UI.Properties;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Draritia.Core.UI.Controls
{
    public class TimePicker
        : Xamarin.Forms.TimePicker, BoundExtendProperty, TextExtendProperty, IconExtendProperty
    {

        /// <summary>
        /// Each returns the name given at registration: BORDER_COLOR yields "BorderColor", and
        /// BACKGROUND_COLOR yields the inherited "BackgroundColor".
        /// </summary>
        public string BACKGROUND_COLOR { get => BackgroundColorProperty.PropertyName; }
        public string BACKGROUND_IMAGE { get => BackgroundImageProperty.PropertyName; }
        public string BORDER_COLOR { get => BorderColorProperty.PropertyName; }
        public string CORNER_RADIUS { get => CornerRadiusProperty.PropertyName; }
        public string BORDER_WIDTH { get => BorderWidthProperty.PropertyName; }
        public string FONT_ATTRIBUTES { get => FontAttributesProperty.PropertyName; }
        public string FONT_FAMILY { get => FontFamilyProperty.PropertyName; }
        public string FONT_SIZE { get => FontSizeProperty.PropertyName; }
        public string ICON_DOCK { get => IconDockProperty.PropertyName; }
        public string ICON_PATH { get => IconProperty.PropertyName; }
        public string ICON_SIZE { get => IconSizeProperty.PropertyName; }
        public string PADDING { get => PaddingProperty.PropertyName; }
        /// <summary>
        /// No text colour property is declared here, so the name comes from the inherited
        /// TimePicker.TextColorProperty.
        /// </summary>
        public string TEXT_COLOR { get => Xamarin.Forms.TimePicker.TextColorProperty.PropertyName; }
        public string X_ALIGN { get => XAlignProperty.PropertyName; }
        public string Y_ALIGN { get => YAlignProperty.PropertyName; }

        #region Specific Bindable Properties

        /// <summary>
        /// Refers to the inherited background colour, so the wrapper below reads and writes the
        /// same value that markup, styles and bindings set by name.
        /// </summary>
        private static readonly BindableProperty BackgroundColorProperty =
            VisualElement.BackgroundColorProperty;
        /// <summary>
        /// The custom properties below are owned by this type and default to BindingMode.TwoWay, so
        /// a binding without an explicit mode also writes changes back to its source.
        /// </summary>
        public static readonly BindableProperty BackgroundImageProperty =
            BindableProperty.Create("BackgroundImage", typeof(FileImageSource), typeof(TimePicker), null, BindingMode.TwoWay);
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(Color), typeof(TimePicker), default(Color), BindingMode.TwoWay);
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create("CornerRadius", typeof(int), typeof(TimePicker), default(int), BindingMode.TwoWay);
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create("BorderWidth", typeof(double), typeof(TimePicker), default(double), BindingMode.TwoWay);
        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create("FontAttributes", typeof(FontAttributes), typeof(TimePicker), default(FontAttributes), BindingMode.TwoWay);
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create("FontFamily", typeof(string), typeof(TimePicker), null, BindingMode.TwoWay);
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create("FontSize", typeof(double), typeof(TimePicker), default(double), BindingMode.TwoWay);
        /// <summary>
        /// Icon and BackgroundImage start as null, so an unset image reads as null rather than as
        /// an empty source.
        /// </summary>
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create("Icon", typeof(FileImageSource), typeof(TimePicker), null, BindingMode.TwoWay);
        /// <summary>
        /// The only non-default initial value: the icon docks to the left unless set otherwise.
        /// </summary>
        public static readonly BindableProperty IconDockProperty =
            BindableProperty.Create("IconDock", typeof(Dock), typeof(TimePicker), Dock.Left, BindingMode.TwoWay);
        /// <summary>
        /// default(Size) is 0 by 0, so an icon size must be set explicitly to be non-zero.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty =
            BindableProperty.Create("IconSize", typeof(Size), typeof(TimePicker), default(Size), BindingMode.TwoWay);
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create("Padding", typeof(Thickness), typeof(TimePicker), default(Thickness), BindingMode.TwoWay);
        /// <summary>
        /// XAlign and YAlign both start at default(TextAlignment), the enum's zero member, which is
        /// Start.
        /// </summary>
        public static readonly BindableProperty XAlignProperty =
            BindableProperty.Create("XAlign", typeof(TextAlignment), typeof(TimePicker), default(TextAlignment), BindingMode.TwoWay);
        public static readonly BindableProperty YAlignProperty =
            BindableProperty.Create("YAlign", typeof(TextAlignment), typeof(TimePicker), default(TextAlignment), BindingMode.TwoWay);

        /// <summary>
        /// Goes through the alias of VisualElement.BackgroundColorProperty, so this wrapper and the
        /// inherited property share one stored value.
        /// </summary>
        public Color BackgroundColor
        {
            get { return (Color)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }
        public FileImageSource BackgroundImage
        {
            get { return (FileImageSource)GetValue(BackgroundImageProperty); }
            set { SetValue(BackgroundImageProperty, value); }
        }
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
        public int CornerRadius
        {
            get { return (int)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }
        /// <summary>
        /// Starts at default(FontAttributes), which is None.
        /// </summary>
        public FontAttributes FontAttributes
        {
            get { return (FontAttributes)GetValue(FontAttributesProperty); }
            set { SetValue(FontAttributesProperty, value); }
        }
        public string FontFamily
        {
            get { return (string)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }
        /// <summary>
        /// The converter lets markup give the size as text, such as "20" or a named size, and turns
        /// it into a double.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }
        public FileImageSource Icon
        {
            get { return (FileImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        public Dock IconDock
        {
            get { return (Dock)GetValue(IconDockProperty); }
            set { SetValue(IconDockProperty, value); }
        }
        public Size IconSize
        {
            get { return (Size)GetValue(IconSizeProperty); }
            set { SetValue(IconSizeProperty, value); }
        }
        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
        public TextAlignment XAlign
        {
            get { return (TextAlignment)GetValue(XAlignProperty); }
            set { SetValue(XAlignProperty, value); }
        }
        public TextAlignment YAlign
        {
            get { return (TextAlignment)GetValue(YAlignProperty); }
            set { SetValue(YAlignProperty, value); }
        }

        #endregion

        /// <summary>
        /// Only supplies the default style key; the string constructor does the lookup.
        /// </summary>
        public TimePicker()
            : this("Default.TimePicker.Style")
        { }

        /// <summary>
        /// Per-instance storage behind the variable methods. Keys use the default string comparer,
        /// so "Mode" and "mode" are different entries.
        /// </summary>
        IDictionary<string, object> iVariables = new Dictionary<string, object>();

        /// <summary>
        /// Constructor with a particulary style
        /// </summary>
        public TimePicker(string style)
        {
            // Assigned as the explicit Style, whatever GetResource returns for the key.
            Style = Application.GetResource<Style>(style);
        }

        /// <summary>
        /// Retrieve a variable, only generic object retrieval is supported.
        /// </summary>
        public T GetVariable<T>(string key)
        {
            // A missing key gives default(T), e.g. 0 for int or null for a reference type. A
            // stored value of another type makes the cast throw, e.g. an int stored and then read
            // as long.
            if (HasVariable(key)) return (T)iVariables[key];
            return default(T);
        }

        /// <summary>
        /// Discover whether have a variable with that key.
        /// </summary>
        public bool HasVariable(string key)
        {
            // A null key makes the dictionary throw ArgumentNullException, and every variable
            // method goes through here or the indexer, so none of them accepts null.
            return iVariables.ContainsKey(key);
        }

        /// <summary>
        /// Remove a variable by key if exist.
        /// </summary>
        public ExtendProperty RemoveVariable(string key)
        {
            // Removing an absent key does nothing; the instance is returned as ExtendProperty so
            // calls can be chained.
            if (HasVariable(key)) iVariables.Remove(key);
            return this;
        }

        /// <summary>
        /// Create a new variable or override by key with the value passt by parameter
        /// </summary>
        public ExtendProperty SetVariable<T>(string key, T value)
        {
            // The indexer adds or overwrites, so setting the same key twice keeps only the second
            // value. A value type is boxed into object here.
            iVariables[key] = value;
            return this;
        }
    }
}
