using System.Collections.Generic;
using Draritia.Core.UI.Properties;
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class TableView
        : Xamarin.Forms.TableView, BoundExtendProperty
    {

        /// <summary>
        /// Each of these constants returns the name registered with its bindable property, so
        /// callers can refer to a property by name without hard-coding the string.
        /// </summary>
        public string BACKGROUND_COLOR { get => BackgroundColorProperty.PropertyName; }
        public string BACKGROUND_IMAGE { get => BackgroundImageProperty.PropertyName; }
        public string BORDER_COLOR { get => BorderColorProperty.PropertyName; }
        public string CORNER_RADIUS { get => CornerRadiusProperty.PropertyName; }
        public string BORDER_WIDTH { get => BorderWidthProperty.PropertyName; }
        public string PADDING { get => PaddingProperty.PropertyName; }

        #region Specific Bindable Properties

        /// <summary>
        /// Refers to the inherited "BackgroundColor" property, so the wrapper below reads and writes
        /// the same value that markup, styles and bindings set by name.
        /// </summary>
        private static readonly BindableProperty BackgroundColorProperty =
            VisualElement.BackgroundColorProperty;
        /// <summary>
        /// Every property here binds two-way by default, so a bound source is updated when the
        /// control's value changes.
        /// </summary>
        public static readonly BindableProperty BackgroundImageProperty =
            BindableProperty.Create("BackgroundImage", typeof(FileImageSource), typeof(TableView), null, BindingMode.TwoWay);
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(Color), typeof(TableView), default(Color), BindingMode.TwoWay);
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create("CornerRadius", typeof(int), typeof(TableView), default(int), BindingMode.TwoWay);
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create("BorderWidth", typeof(double), typeof(TableView), default(double), BindingMode.TwoWay);
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create("Padding", typeof(Thickness), typeof(TableView), default(Thickness), BindingMode.TwoWay);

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
        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

        #endregion

        /// <summary>
        /// With no argument, the style is looked up under the "Default.TableView.Style" resource
        /// key.
        /// </summary>
        public TableView()
            : this("Default.TableView.Style")
        { }

        /// <summary>
        /// Holds ad-hoc keyed values for this instance only. Each key has at most one value, and
        /// the dictionary starts empty.
        /// </summary>
        IDictionary<string, object> iVariables = new Dictionary<string, object>();

        /// <summary>
        /// Constructor with a particulary style
        /// </summary>
        public TableView(string style)
        {
            // The style is resolved once at construction. Later changes to the resource do not
            // reapply it here.
            Style = Application.GetResource<Style>(style);
        }

        /// <summary>
        /// Recover color safety.
        /// </summary>
        /// <returns>Return the background color.</returns>
        public Color GetBackgroundColor()
        {
            return (Color)GetValue(BackgroundColorProperty);
        }

        /// <summary>
        /// Retrieve a variable, only generic object retrieval is supported.
        /// </summary>
        public T GetVariable<T>(string key)
        {
            if (HasVariable(key)) return (T)iVariables[key];
            return default(T);
        }

        /// <summary>
        /// Discover whether have a variable with that key.
        /// </summary>
        public bool HasVariable(string key)
        {
            return iVariables.ContainsKey(key);
        }

        /// <summary>
        /// Remove a variable by key if exist.
        /// </summary>
        public ExtendProperty RemoveVariable(string key)
        {
            if (HasVariable(key)) iVariables.Remove(key);
            return this;
        }

        /// <summary>
        /// Create a new variable or override by key with the value passt by parameter
        /// </summary>
        public ExtendProperty SetVariable<T>(string key, T value)
        {
            iVariables[key] = value;
            return this;
        }
    }
}
