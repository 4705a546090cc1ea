/*
 * Extends the Xamarin.Forms single-line entry with the same bindable appearance settings and
 * named-value store as the editor control, and adds a placeholder translated by key. Setting a
 * non-empty TranslateKey attaches triggerTranslate to Application.LanguageChanged and setting an
 * empty one detaches it, and iSubscribeLanguageChanged keeps the handler attached at most once. A
 * changed key calls Translate at once, and each later language change calls it again. Dispose
 * detaches the handler and then runs the doDispose hook.
 */
using System;
using System.Collections.Generic;
using Draritia.Core.UI.Properties;
using TranslatorUtils = com.cyrodor.Access.TranslatorUtils;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class Entry : global::Xamarin.Forms.Entry, BoundExtendProperty, IconExtendProperty, HasTranslate
    {
        /// <summary>
        /// Refers to the inherited BackgroundColor, so the property below reads and writes the
        /// same value that markup, styles and bindings set by name.
        /// </summary>
        private static readonly BindableProperty BackgroundColorProperty = VisualElement.BackgroundColorProperty;
        public static readonly BindableProperty BackgroundImageProperty = BindableProperty.Create("BackgroundImage", typeof(FileImageSource), typeof(Entry), null);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(Entry), default(Color));
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(int), typeof(Entry), 0);
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create("BorderWidth", typeof(double), typeof(Entry), 0d);
        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(FileImageSource), typeof(Entry), null);
        public static readonly BindableProperty IconDockProperty = BindableProperty.Create("IconDock", typeof(Dock), typeof(Entry), Dock.Left);
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create("IconSize", typeof(Size), typeof(Entry), default(Size));
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create("Padding", typeof(Thickness), typeof(Entry), default(Thickness));
        public static readonly BindableProperty XAlignProperty = BindableProperty.Create("XAlign", typeof(TextAlignment), typeof(Entry), TextAlignment.Start);
        public static readonly BindableProperty YAlignProperty = BindableProperty.Create("YAlign", typeof(TextAlignment), typeof(Entry), TextAlignment.Start);
        /// <summary>
        /// These return the registered names, e.g. ICON_PATH gives "Icon", which is a property name
        /// and not a file path.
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
        public Xamarin.Forms.Color BackgroundColor
        {
            get { return (Xamarin.Forms.Color)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }
        public FileImageSource BackgroundImage
        {
            get { return (FileImageSource)GetValue(BackgroundImageProperty); }
            set { SetValue(BackgroundImageProperty, value); }
        }
        public Xamarin.Forms.Color BorderColor
        {
            get { return (Xamarin.Forms.Color)GetValue(BorderColorProperty); }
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
        public Xamarin.Forms.Size IconSize
        {
            get { return (Xamarin.Forms.Size)GetValue(IconSizeProperty); }
            set { SetValue(IconSizeProperty, value); }
        }
        /// <summary>
        /// A plain CLR property rather than a BindableProperty, so it cannot be a binding target or
        /// the property of a style setter; it holds whatever was last assigned, false by default.
        /// </summary>
        public bool OneTimeCode { get; set; }
        public Xamarin.Forms.Thickness Padding
        {
            get { return (Xamarin.Forms.Thickness)GetValue(PaddingProperty); }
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
        /// <summary>
        /// Per-instance store shared by the four variable methods; a missing key reads as
        /// default(T), and a stored value of another type throws InvalidCastException on read.
        /// </summary>
        private IDictionary<string, object> iVariables = new Dictionary<string, object>();
        /// <summary>
        /// Last key accepted by the TranslateKey setter; it starts null, so Placeholder is left
        /// alone until a key is set.
        /// </summary>
        private string iTranslateKey;
        /// <summary>
        /// True while triggerTranslate is attached. Without this flag, setting two non-empty keys
        /// in a row would attach the handler twice, and each language change would then translate
        /// twice.
        /// </summary>
        private bool iSubscribeLanguageChanged;

        /// <summary>
        /// Chains with the key "Default.Entry.Style".
        /// </summary>
        public Entry() : this("Default.Entry.Style")
        {
        }
        public Entry(string style)
        {
            Style = Application.GetResource<Xamarin.Forms.Style>(style);
        }
        /// <summary>
        /// Calling it again skips the detach because the flag is already false, but doDispose runs
        /// each time.
        /// </summary>
        public void Dispose()
        {
            unsubcribeLanguageChanged();
            doDispose();
        }
        public string TranslateKey
        {
            get { return iTranslateKey; }
            set
            {
                // Subscription follows the new value even when it equals the current key, e.g.
                // setting the same key again after Dispose reattaches the handler without
                // translating.
                if (value.IsNullOrEmpty()) unsubcribeLanguageChanged();
                else subcribeLanguageChanged();
                // Only a real change stores the key and translates. Setting an empty key stores it
                // and calls Translate, which then leaves Placeholder at its last translated text
                // and only runs doTranslate.
                if (!string.Equals(iTranslateKey, value))
                {
                    iTranslateKey = value;
                    Translate();
                }
            }
        }
        /// <summary>
        /// Empty hooks for subclasses: doDispose runs at the end of Dispose, and doTranslate at the
        /// end of every Translate call, whether or not a key is set.
        /// </summary>
        protected virtual void doDispose() { }
        protected virtual void doTranslate() { }
        public T GetVariable<T>(string key)
        {
            if (HasVariable(key))
            {
                return (T)iVariables[key];
            }
            return default(T);
        }
        public bool HasVariable(string key)
        {
            return iVariables.ContainsKey(key);
        }
        public ExtendProperty RemoveVariable(string key)
        {
            if (HasVariable(key))
            {
                iVariables.Remove(key);
            }
            return this;
        }
        public ExtendProperty SetVariable<T>(string key, T value)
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
        /// Can also be called directly to refresh; with a non-empty key it replaces Placeholder
        /// with the translator's text for that key.
        /// </summary>
        public void Translate()
        {
            if (!TranslateKey.IsNullOrEmpty())
            {
                Placeholder = TranslatorUtils.Translator.Translate(TranslateKey);
            }
            doTranslate();
        }
        /// <summary>
        /// Matches the EventHandler signature and ignores sender and arguments, so every language
        /// change retranslates with whatever key is current.
        /// </summary>
        private void triggerTranslate(object sender, EventArgs e)
        {
            Translate();
        }
        /// <summary>
        /// Resets the flag so that a later non-empty TranslateKey attaches the handler again.
        /// </summary>
        private void unsubcribeLanguageChanged()
        {
            if (iSubscribeLanguageChanged)
            {
                Application.LanguageChanged -= triggerTranslate;
                iSubscribeLanguageChanged = false;
            }
        }
    }
}
