/*
 * Navigation page whose own style follows the page on top of its stack. Each pushed page can carry
 * bar settings and a style name in attached properties, set through the static Set methods. When
 * CurrentPage changes, OnPropertyChanged reads that page's StyleName and applies it, or applies
 * DefaultStyle when none is set. Translation works as on the other pages, except that Translate
 * runs before base.OnAppearing.
 */
using Draritia.Core.UI.Utils;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils;

using System.Windows.Input;

namespace Draritia.Core.UI.Pages
{
    public class NavigationPage : Xamarin.Forms.NavigationPage
    {
        /// <summary>
        /// Bindable command property behind TriggerNavigationBar; it is one-way and defaults to
        /// null.
        /// </summary>
        public static readonly BindableProperty TriggerNavigationBarProperty
            = BindableProperty.Create(nameof(TriggerNavigationBar), typeof(ICommand), typeof(NavigationPage),null, BindingMode.OneWay);

        /// <summary>
        /// Registered with Create rather than CreateAttached, but read and written through the
        /// static accessors on any BindableObject.
        /// </summary>
        public static readonly BindableProperty BarBackgroundGradientColorsProperty
            = BindableProperty.Create("BarBackgroundGradientColors", typeof(Color[]), typeof(NavigationPage), null, BindingMode.OneWay);

        /// <summary>
        /// The attached properties from here down are set on the pages pushed into this navigation
        /// page. The image properties default to null, the title color to Color.Default and the
        /// font to Font.Default.
        /// </summary>
        public static readonly BindableProperty BarBackgroundImageProperty
            = BindableProperty.CreateAttached("BarBackgroundImage", typeof(FileImageSource), typeof(Page), default(FileImageSource), BindingMode.OneWay);

        public static readonly BindableProperty BarBackIconProperty
           = BindableProperty.CreateAttached("BarBackIcon", typeof(FileImageSource), typeof(Page), default(FileImageSource), BindingMode.OneWay);

        public static readonly BindableProperty BarMenuIconProperty
           = BindableProperty.CreateAttached("BarMenuIcon", typeof(FileImageSource), typeof(Page), default(FileImageSource), BindingMode.OneWay);

        public static readonly BindableProperty BarTitleColorProperty
            = BindableProperty.CreateAttached("BarTitleColor", typeof(Color), typeof(Page), Color.Default, BindingMode.OneWay);

        public static readonly BindableProperty BarTitleFontProperty
            = BindableProperty.CreateAttached("BarTitleFont", typeof(Font), typeof(Page), Font.Default, BindingMode.OneWay);

        /// <summary>
        /// Holds a style key for a page; when that page becomes current, the key is applied to the
        /// navigation page.
        /// </summary>
        public static readonly BindableProperty StyleNameProperty
            = BindableProperty.CreateAttached("StyleName", typeof(string), typeof(Page), null, BindingMode.OneWay);


        public ICommand TriggerNavigationBar
        {
            get { return (ICommand)GetValue(TriggerNavigationBarProperty); }
            set { SetValue(TriggerNavigationBarProperty, value); }
        }

        /// <summary>
        /// Fallback style key for pages that set no StyleName; when this is also empty, ApplyStyle
        /// falls back to Default.NavigationPage.Style.
        /// </summary>
        public string DefaultStyle { get; set; }

        public string TranslateKey { get; set; }

        public bool IsDetailsRootPage { get; set; }

        public bool IsPopWithAnimation { get; set; } = true;

        public bool IsForceDrawBackIcon { get; set; } = false;

        public NavigationPage()
        {
            // The assignment runs first, so DefaultStyle already holds the default key when the
            // style is applied.
            ApplyStyle(DefaultStyle = "Default.NavigationPage.Style");
        }

        public NavigationPage(Page root, string defaultStyle = null, params Page[] nextPages) : base(root)
        {
            DefaultStyle = defaultStyle;
            ApplyStyle(DefaultStyle);

            // Example: root A with nextPages B and C leaves C on top. The pushes start in array
            // order but are not awaited, so they may still be running when the constructor
            // returns.
            if (nextPages != null && nextPages.Length > 0)
            {
                for (int i = 0, size = nextPages.Length; i < size; i++)
                {
                    Navigation.PushAsync(nextPages[i]);
                }
            }
        }
        public NavigationPage ApplyStyle(string style)
        {
            // A null or empty key falls back to the default navigation style, so this method
            // always looks up some key.
            if (style.IsNullOrEmpty()) style = "Default.NavigationPage.Style";

            Style = Application.GetResource<Style>(style);

            return this;
        }

        #region Translate

        protected virtual void doTranslate()
        {
        }

        #endregion Translate

        public static Color[] GetBarBackgroundGradientColors(BindableObject page)
        {
            return (Color[])page.GetValue(BarBackgroundGradientColorsProperty);
        }

        public static FileImageSource GetBarBackgroundImage(BindableObject page)
        {
            return (FileImageSource) page.GetValue(BarBackgroundImageProperty);
        }

        public static FileImageSource GetBarBackIcon(BindableObject page)
        {
            return (FileImageSource)page.GetValue(BarBackIconProperty);
        }

        public static FileImageSource GetBarMenuIcon(BindableObject page)
        {
            return (FileImageSource)page.GetValue(BarMenuIconProperty);
        }

        public static Color GetBarTitleColor(BindableObject page)
        {
            return (Color)page.GetValue(BarTitleColorProperty);
        }

        public static Font GetBarTitleFont(BindableObject page)
        {
            return (Font)page.GetValue(BarTitleFontProperty);
        }

        public static string GetStyleName(BindableObject page)
        {
            return (string)page.GetValue(StyleNameProperty);
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Only a CurrentPage change triggers a restyle; every other property goes only to the
            // base handler.
            if (CurrentPageProperty.Is(propertyName))
            {
                // Example: pushing a page with StyleName "Dark" applies "Dark". Popping back to a
                // page with no StyleName applies DefaultStyle, or the built-in default if
                // DefaultStyle is also empty.
                string style = GetStyleName(CurrentPage);

                if (style.IsNullOrEmpty())
                {
                    ApplyStyle(DefaultStyle);
                } else
                {
                    ApplyStyle(style);
                }
            }
        }

        #region Override methods

        protected override void OnAppearing()
        {
            // Title is set before the base appearing logic runs, while the other page classes
            // translate after it.
            Translate();
            base.OnAppearing();
        }
        #endregion Override methods

        public static void SetBarBackgroundGradientColors(BindableObject page, Color[] value)
        {
            page.SetValue(BarBackgroundGradientColorsProperty, value);
        }

        public static void SetBarBackgroundImage(BindableObject page, FileImageSource img)
        {
            page.SetValue(BarBackgroundImageProperty, img);
        }

        public static void SetBarBackIcon(BindableObject page, FileImageSource icon)
        {
            page.SetValue(BarBackIconProperty, icon);
        }

        public static void SetBarMenuIcon(BindableObject page, FileImageSource icon)
        {
            page.SetValue(BarMenuIconProperty, icon);
        }

        public static void SetBarTitleColor(BindableObject page, Color color)
        {
            page.SetValue(BarTitleColorProperty, color);
        }

        public static void SetBarTitleFont(BindableObject page, Font font)
        {
            page.SetValue(BarTitleFontProperty, font);
        }

        public static void SetStyleName(BindableObject page, string style)
        {
            page.SetValue(StyleNameProperty, style);
        }


        #region Public methods

        /// <summary>
        /// Overwrites Title only when TranslateKey is set; doTranslate runs in every case.
        /// </summary>
        public void Translate()
        {
            if (!TranslateKey.IsNullOrEmpty())
            {
                Title = Translate(TranslateKey);
            }
            doTranslate();
        }


        #endregion Public methods

        #region Protected methods
        protected string Translate(string key)
        {
            return Translator.Translate(key);
        }
        #endregion Protected methods
    }
}
