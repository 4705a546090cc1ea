using System;
using System.Linq;

using Xamarin.Forms;

using Cyteno.Core.Services;
using com.cyrodor.Access.TranslatorUtils;
using System.Threading.Tasks;


namespace Draritia.Core.UI
{
    /// <summary>
    /// Page base that translates text with keys prefixed by the concrete page type name.
    /// </summary>
    public abstract class ContentPage : Xamarin.Forms.ContentPage
    {

        #region Attribute

        protected string DRARITIA_PAGE_TAG = "Pelvaria Page ";

        protected ToolbarItem iBookingItem;
        #endregion
        #region Interface

        /// <summary>
        /// Setup tint of bar. You can see text color of title of this feature or image color of your item.
        /// </summary>
        public Color BarTintColor { get; set; }

        /// <summary>
        /// Fill color of bar
        /// </summary>
        public string BarBackground { get; set; }
        
        public string BackImage { get; set; }

        /// <summary>
        /// Action for binding data from other page
        /// </summary>
        public Action<object> BindingData { get; set; }

        public Color ForceGroundColor { get; set; }

        public Action LoadController { get; set; }

        public Color TintColor { get; set; }

        /// <summary>
        /// Setup font of title of activity.
        /// Initial font is <see cref="Xamarin.Forms.Font.Default"/>
        /// </summary>
        public Font TitleFont { get; set; } 
        #endregion

        #region Constructor
        public ContentPage() : base()
        {

            Log.Debug(DRARITIA_PAGE_TAG, "Constructor");

            BackgroundColor = Xamarin.Forms.Color.Transparent;

            TitleFont = Font.Default;
        }

        #endregion

        #region Methods

        /// <summary>
        /// All four strings are treated as keys and translated before the alert is shown.
        /// </summary>
        protected Task<bool> AlertAsync(string title, string message, string accept, string cancel) {

            return DisplayAlert(Translate(title), Translate(message), Translate(accept), Translate(cancel));
        }

        protected void Animate(bool isPush)
        {
            
            // -1 slides in from the left edge, 1 from the right.
            var pushMode = isPush ? -1 : 1;
            this.Animate("", s => {
                // s runs 0 to 1 over 250 ms at a 16 ms rate; x = (s - 1) * Width * pushMode, e.g.
                // Width 400, push, s 0.5 gives x = 200.
                Layout(new Rectangle((-1 + s) * Width * pushMode, Y, Width, Height));
        }, 16, 250, Easing.Linear, null, null);
        }

        public void BindingControllerData(object data) {
            // Throws NullReferenceException if BindingData was never set.
            BindingData(data);
        }

        protected virtual string doTranslate(string language, string key)
        {

            // Key "title" on a page of type LoginPage is looked up as "LoginPage.title"; a
            // subclass changes the prefix.
            key = GetType().Name + "." + key;
            return Translator.Translate(language, key);
        }

        protected void ShowError(string title, string description, long duration)
        {
        }

        protected void ShowInfo(string title, string description, long duration)
        {
        }

        protected void ShowSuccess(string title, string description, long duration)
        {

        }

        protected void ShowWarning(string title, string description, long duration)
        {

        }


        /// <summary>
        /// Translate a string with the current language
        /// </summary>
        /// <param name="key">The string key; such as <code>account_id</code></param>
        /// <returns>A string in current language.</returns>
        public string Translate(string key)
        {
            // Uses the translator's language, not Application.Language.
            return doTranslate(Translator.Language, key);
        }

        /// <summary>
        /// Translate a string with given language
        /// </summary>
        /// <param name="language">The language; such as <code>vi</code>, <code>en</code>.</param>
        /// <param name="key">The string key; such as <code>account_id</code></param>
        /// <returns>A string in given language.</returns>
        public string Translate(string language, string key)
        {
            return doTranslate(language, key);
        }

        #endregion
    }

    
}
