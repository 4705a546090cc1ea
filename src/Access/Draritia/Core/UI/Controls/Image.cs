/*
 * Extends the Forms image with border, corner, padding and background-image values stored as
 * bindable properties, plus a per-instance bag of values keyed by string. Each bindable property
 * has three parts: a static registration, an instance string that returns its registered name, and
 * a CLR property that reads and writes through GetValue and SetValue. Construction applies a style
 * looked up by name through Application.GetResource, "Default.Image.Style" unless the caller
 * passes another key.
 */
using System;
using System.Collections.Generic;
using Draritia.Core.UI.Properties;
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class Image : Xamarin.Forms.Image, BoundExtendProperty
    {
        #region Private Access Members

        /// <summary>
        /// Refers to the inherited BackgroundColor, so binding by name, a style or this field all
        /// reach the one property on the base view.
        /// </summary>
        private static readonly BindableProperty BackgroundColorProperty = VisualElement.BackgroundColorProperty;
        /// <summary>
        /// Returns the registered name, here the base view's own background colour name, so code
        /// holding only an instance can build bindings or setters by name.
        /// </summary>
        public                 string            BACKGROUND_COLOR => BackgroundColorProperty.PropertyName;
        /// <summary>
        /// Holds the values written by SetVariable; it is a plain field, not a bindable property,
        /// so styles and bindings never see these entries.
        /// </summary>
        private                IDictionary<string, object> iVariables = new Dictionary<string, object>();
        /// <summary>
        /// No default value is passed, so the image starts as null; TwoWay means a binding made
        /// without a mode also writes control-side changes back to the source.
        /// </summary>
        public static readonly BindableProperty BackgroundImageProperty = BindableProperty.Create("BackgroundImage", typeof(FileImageSource), typeof(Image), defaultBindingMode: BindingMode.TwoWay);
        public                 string           BACKGROUND_IMAGE => BackgroundImageProperty.PropertyName;
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(Image), default(Color), defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// Each of these name properties returns the string given to BindableProperty.Create, e.g.
        /// BORDER_COLOR returns "BorderColor".
        /// </summary>
        public                 string           BORDER_COLOR => BorderColorProperty.PropertyName;
        /// <summary>
        /// Registered as int with default 0, so the radius holds whole units only.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(int), typeof(Image), 0, defaultBindingMode: BindingMode.TwoWay);
        public                 string           CORNER_RADIUS => CornerRadiusProperty.PropertyName;
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create("BorderWidth", typeof(double), typeof(Image), default(double), defaultBindingMode: BindingMode.TwoWay);
        public                 string           BORDER_WIDTH => BorderWidthProperty.PropertyName;
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create("Padding", typeof(Thickness), typeof(Image), default(Thickness), defaultBindingMode: BindingMode.TwoWay);
        public                 string           PADDING => PaddingProperty.PropertyName;

        #endregion

        #region Properties

        public Color BackgroundColor
        {
            get => (Color) GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public FileImageSource BackgroundImage
        {
            get => (FileImageSource) GetValue(BackgroundImageProperty);
            set => SetValue(BackgroundImageProperty, value);
        }

        public Color BorderColor
        {
            get => (Color) GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public int CornerRadius
        {
            get => (int) GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public double BorderWidth
        {
            get => (double) GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness) GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        #endregion

        #region Public Access Members

        /// <summary>
        /// Chains to the style constructor with the shared default style key.
        /// </summary>
        public Image() : this("Default.Image.Style")
        {

        }

        public Image(string style) : base()
        {
            // The style is found by name; an exception from that lookup leaves the constructor,
            // whereas Label catches and logs it.
            this.Style = Application.GetResource<Style>(style);
        }

        /// <summary>
        /// A missing key returns default(T), e.g. 0 for int or null for a class. A present key is
        /// cast to T, so a value stored as another type throws InvalidCastException, and a stored
        /// null read as a value type throws as well.
        /// </summary>
        public T GetVariable<T>(String key)
        {
            if (HasVariable(key) == true)
                return (T)iVariables[key];
            else
                return default(T);
        }

        public bool HasVariable(String key)
        {
            return iVariables.ContainsKey(key);
        }

        /// <summary>
        /// Removing an absent key has no effect; the control itself is returned so calls can be
        /// chained.
        /// </summary>
        public ExtendProperty RemoveVariable(String key)
        {
            if (this.HasVariable(key))
               iVariables.Remove(key);
            return this;
        }

        /// <summary>
        /// The indexer adds a new key or overwrites an existing one; the value is kept as object,
        /// so GetVariable must ask for the stored type.
        /// </summary>
        public ExtendProperty SetVariable<T>(String key, T value)
        {
            iVariables[key] = value;
            return this;
        }

        #endregion
    }
}
