/*
 * Extends the Xamarin.Forms multi-line editor with bindable appearance settings (background image,
 * border, corner radius, icon, padding, two alignments) and a per-instance store of named values.
 * Each setting pairs a static BindableProperty with a CLR property that reads and writes it
 * through GetValue and SetValue. Each also has a string property that returns the name it was
 * registered under. Constructing the control applies a style found by key. All four variable
 * methods work on one private dictionary.
 */
using System.Collections.Generic;
using Draritia.Core.UI.Properties;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class Editor : global::Xamarin.Forms.Editor, BoundExtendProperty, IconExtendProperty
    {
        /// <summary>
        /// Refers to the inherited "BackgroundColor" property, so the property below reads and
        /// writes the same value that markup, styles and bindings set by name.
        /// </summary>
        private static readonly BindableProperty BackgroundColorProperty = VisualElement.BackgroundColorProperty;
        public static readonly BindableProperty BackgroundImageProperty = BindableProperty.Create("BackgroundImage", typeof(FileImageSource), typeof(Editor), null);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(Editor), default(Color));
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(int), typeof(Editor), 0);
        /// <summary>
        /// The default must be written as 0d because BindableProperty.Create checks the default
        /// against the declared double type, and a plain int 0 would fail when the type is
        /// initialized.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create("BorderWidth", typeof(double), typeof(Editor), 0d);
        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(FileImageSource), typeof(Editor), null);
        /// <summary>
        /// Unless set, the icon docks at Dock.Left and its size is default(Size), which is 0 by 0;
        /// both alignments start at TextAlignment.Start.
        /// </summary>
        public static readonly BindableProperty IconDockProperty = BindableProperty.Create("IconDock", typeof(Dock), typeof(Editor), Dock.Left);
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create("IconSize", typeof(Size), typeof(Editor), default(Size));
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create("Padding", typeof(Thickness), typeof(Editor), default(Thickness));
        public static readonly BindableProperty XAlignProperty = BindableProperty.Create("XAlign", typeof(TextAlignment), typeof(Editor), TextAlignment.Start);
        public static readonly BindableProperty YAlignProperty = BindableProperty.Create("YAlign", typeof(TextAlignment), typeof(Editor), TextAlignment.Start);
        /// <summary>
        /// Each returns the name its property was registered with, e.g. CORNER_RADIUS gives
        /// "CornerRadius" and BACKGROUND_COLOR gives the inherited "BackgroundColor", so matching
        /// by name uses the exact registered strings.
        /// </summary>
        public string BACKGROUND_COLOR => BackgroundColorProperty.PropertyName;
        public string BACKGROUND_IMAGE => BackgroundImageProperty.PropertyName;
        public string BORDER_COLOR => BorderColorProperty.PropertyName;
        public string CORNER_RADIUS => CornerRadiusProperty.PropertyName;
        public string BORDER_WIDTH => BorderWidthProperty.PropertyName;
        public string ICON_DOCK => IconDockProperty.PropertyName;
        public string ICON_PATH => IconProperty.PropertyName;
        public string ICON_SIZE => IconSizeProperty.PropertyName;
        public string PADDING => PaddingProperty.PropertyName;
        public string X_ALIGN => XAlignProperty.PropertyName;
        public string Y_ALIGN => YAlignProperty.PropertyName;
        public global::Xamarin.Forms.Color BackgroundColor
        {
            get { return (global::Xamarin.Forms.Color)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }
        public FileImageSource BackgroundImage
        {
            get { return (FileImageSource)GetValue(BackgroundImageProperty); }
            set { SetValue(BackgroundImageProperty, value); }
        }
        public global::Xamarin.Forms.Color BorderColor
        {
            get { return (global::Xamarin.Forms.Color)GetValue(BorderColorProperty); }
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
        public global::Xamarin.Forms.Size IconSize
        {
            get { return (global::Xamarin.Forms.Size)GetValue(IconSizeProperty); }
            set { SetValue(IconSizeProperty, value); }
        }
        public global::Xamarin.Forms.Thickness Padding
        {
            get { return (global::Xamarin.Forms.Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
        public global::Xamarin.Forms.TextAlignment XAlign
        {
            get { return (global::Xamarin.Forms.TextAlignment)GetValue(XAlignProperty); }
            set { SetValue(XAlignProperty, value); }
        }
        public global::Xamarin.Forms.TextAlignment YAlign
        {
            get { return (global::Xamarin.Forms.TextAlignment)GetValue(YAlignProperty); }
            set { SetValue(YAlignProperty, value); }
        }
        /// <summary>
        /// Chains with the key "Default.Editor.Style", so new Editor() takes the shared default
        /// style.
        /// </summary>
        public Editor() : this("Default.Editor.Style")
        { 
        }
        /// <summary>
        /// Though declared between the constructors, this initializer runs before the style is
        /// assigned on either constructor path.
        /// </summary>
        private IDictionary<string, object> iVariables = new Dictionary<string, object>();
        public Editor(string style)
        {
            Style = Application.GetResource<global::Xamarin.Forms.Style>(style);
        }
        /// <summary>
        /// Returns the stored value cast to T, or default(T) for a missing key, so a stored default
        /// and an absent key look alike unless HasVariable is asked. A mismatched type throws:
        /// after SetVariable("n", 5), GetVariable&lt;int&gt;("n") gives 5 but
        /// GetVariable&lt;long&gt;("n") throws InvalidCastException, since a boxed int cannot unbox
        /// to long.
        /// </summary>
        public T GetVariable<T>(string key)
        {
            if (HasVariable(key))
            {
                return (T)iVariables[key];
            }
            return default(T);
        }
        /// <summary>
        /// A null key makes the dictionary throw ArgumentNullException, and the same happens in
        /// each of the four variable methods.
        /// </summary>
        public bool HasVariable(string key)
        {
            return iVariables.ContainsKey(key);
        }
        /// <summary>
        /// A missing key leaves the store unchanged; either way the same instance comes back.
        /// </summary>
        public ExtendProperty RemoveVariable(string key)
        {
            if (HasVariable(key))
            {
                iVariables.Remove(key);
            }
            return this;
        }
        /// <summary>
        /// The indexer adds the key or overwrites its value, so one key may hold values of
        /// different types over time.
        /// </summary>
        public ExtendProperty SetVariable<T>(string key, T value)
        {
            iVariables[key] = value;
            return this;
        }
    }
}
