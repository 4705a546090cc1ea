/*
 * Extends the Forms label with the image control's border, background and padding properties, plus
 * an icon with dock position and size, a size-to-fit flag, a value bag keyed by string, and
 * translated text. Setting TranslateKey subscribes the label to Application.LanguageChanged and
 * replaces Text with the translation of the key. Each later language change repeats that
 * replacement through triggerTranslate. Dispose drops the subscription and then calls the
 * doDispose hook. Translate ends with the doTranslate hook so subclasses can translate more.
 */
using System;
using System.Collections.Generic;
using Draritia.Core.UI.Properties;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class Label : Xamarin.Forms.Label, BoundExtendProperty, IconExtendProperty, HasTranslate
    {
        #region Private Access Members

        /// <summary>
        /// Refers to the inherited BackgroundColor, so a style or binding by name sets the value
        /// read here; BACKGROUND_COLOR exposes the name for code that cannot reach the field.
        /// </summary>
        private static readonly BindableProperty BackgroundColorProperty = VisualElement.BackgroundColorProperty;
        public                 string            BACKGROUND_COLOR => BackgroundColorProperty.PropertyName;
        /// <summary>
        /// Per-instance values for GetVariable and SetVariable; styles and bindings do not see
        /// them.
        /// </summary>
        private                IDictionary<string, object> iVariables = new Dictionary<string, object>();
        public static readonly BindableProperty BackgroundImageProperty = BindableProperty.Create("BackgroundImage", typeof(FileImageSource), typeof(Label), defaultBindingMode: BindingMode.TwoWay);
        public                 string           BACKGROUND_IMAGE => BackgroundImageProperty.PropertyName;
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(Label), default(Color), defaultBindingMode: BindingMode.TwoWay);
        public                 string           BORDER_COLOR => BorderColorProperty.PropertyName;
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(int), typeof(Label), 0, defaultBindingMode: BindingMode.TwoWay);
        public                 string           CORNER_RADIUS => CornerRadiusProperty.PropertyName;
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create("BorderWidth", typeof(double), typeof(Label), default(double), defaultBindingMode: BindingMode.TwoWay);
        public                 string           BORDER_WIDTH => BorderWidthProperty.PropertyName;
        /// <summary>
        /// The icon source defaults to null. IconDock defaults to Dock.Left, and IconSize defaults
        /// to an empty 0 by 0 size.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(FileImageSource), typeof(Label), defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// Named ICON_PATH, yet it returns the registered name "Icon".
        /// </summary>
        public                 string           ICON_PATH => IconProperty.PropertyName;
        public static readonly BindableProperty IconDockProperty = BindableProperty.Create("IconDock", typeof(Dock), typeof(Label), Dock.Left, defaultBindingMode: BindingMode.TwoWay);
        public                 string           ICON_DOCK => IconDockProperty.PropertyName; 
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create("IconSize", typeof(Size), typeof(Label), default(Size), defaultBindingMode: BindingMode.TwoWay);
        public                 string           ICON_SIZE => IconSizeProperty.PropertyName;
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create("Padding", typeof(Thickness), typeof(Label), default(Thickness), defaultBindingMode: BindingMode.TwoWay);
        public                 string           PADDING => PaddingProperty.PropertyName;

        /// <summary>
        /// The key last given to the TranslateKey setter; null until it is set.
        /// </summary>
        private String iTranslateKey;
        /// <summary>
        /// True while triggerTranslate is attached to LanguageChanged; it keeps the handler
        /// attached at most once, however often a non-empty key is set.
        /// </summary>
        private bool iSubscribeLanguageChanged = false;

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

        public FileImageSource Icon
        {
            get => (FileImageSource) GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public Dock IconDock
        {
            get => (Dock) GetValue(IconDockProperty);
            set => SetValue(IconDockProperty, value);
        }
        
        public Size IconSize
        {
            get => (Size) GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness) GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public String TranslateKey
        {
            get => iTranslateKey;

            // Subscription is decided before the equality check. Setting the same key again
            // therefore changes nothing: the flag blocks a second handler and Translate is
            // skipped. Example: setting "A" subscribes and translates; setting an empty key then
            // unsubscribes and calls Translate, which leaves Text showing the translation of "A".
            set
            {
                if (value.IsNullOrEmpty())
                    unsubcribeLanguageChanged();
                else
                    subcribeLanguageChanged();

                if (!String.Equals(iTranslateKey, value))
                {
                    iTranslateKey = value;
                    // Translates at once only when the key actually changed; later language
                    // changes arrive through the event instead.
                    this.Translate();
                }
            }
        }

        /// <summary>
        /// Boolean flag with default false, bound one way from source to control.
        /// </summary>
        public static readonly BindableProperty SizeToFitProperty = BindableProperty.Create(nameof(SizeToFit), typeof(Boolean), typeof(Label), false, BindingMode.OneWay, null, null, null, null, null);

        public Boolean SizeToFit
        {
            set { SetValue(SizeToFitProperty, value); }
            get { return (Boolean)GetValue(SizeToFitProperty); }
        }

        #endregion

        #region Public Access Members

        public Label() : this("Default.Label.Style")
        {

        }

        /// <summary>
        /// A failing style lookup is logged under the class name and the Style assignment is
        /// skipped, so construction still completes.
        /// </summary>
        public Label(string style) : base()
        {
            try
            {
                this.Style = Application.GetResource<Style>(style);
            }
            catch (Exception exception)
            {
                Log.Exception(nameof(Label), "Exception", exception);
            }
        }

        /// <summary>
        /// Detaches from LanguageChanged before the subclass hook runs. Until then the event's
        /// handler list references this label and retranslates it on every language change.
        /// </summary>
        public void Dispose()
        {
            unsubcribeLanguageChanged();
            doDispose();
        }

        protected virtual void doDispose()
        {

        }

        /// <summary>
        /// A missing key gives default(T); a stored value of another type makes the cast throw.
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

        public ExtendProperty RemoveVariable(String key)
        {
            if (this.HasVariable(key))
                iVariables.Remove(key);
            return this;
        }

        /// <summary>
        /// Adds the key or overwrites it, and returns this label for chaining.
        /// </summary>
        public ExtendProperty SetVariable<T>(String key, T value)
        {
            iVariables[key] = value;
            return this;
        }

        private void subcribeLanguageChanged()
        {
            if (!iSubscribeLanguageChanged)
            {
                Application.LanguageChanged += triggerTranslate;
                iSubscribeLanguageChanged = true;
            }
        }

        /// <summary>
        /// Text is replaced only for a non-empty key, so an empty key leaves the last text in
        /// place. doTranslate runs either way.
        /// </summary>
        public void Translate()
        {
            if (!TranslateKey.IsNullOrEmpty())
                this.Text = com.cyrodor.Access.TranslatorUtils.Translator.Translate(TranslateKey);

            doTranslate();
        }

        protected virtual void doTranslate()
        {

        }

        /// <summary>
        /// The same method group is passed to both += and -=, so removal matches the subscribed
        /// delegate.
        /// </summary>
        private void triggerTranslate(Object sender, EventArgs e)
        {
            this.Translate();
        }

        /// <summary>
        /// Detaches only while the flag is set, so a second Dispose or a second cleared key has no
        /// further effect.
        /// </summary>
        private void unsubcribeLanguageChanged()
        {
            if (iSubscribeLanguageChanged)
            {
                Application.LanguageChanged -= triggerTranslate;
                iSubscribeLanguageChanged = false;
            }
        }

        #endregion
    }
}
