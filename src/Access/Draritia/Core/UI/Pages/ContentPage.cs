/*
 * Content page base that adds a styling cycle, translation, a by-id element registry and tagged
 * logging. Styling and translation follow the same order as the other page classes: the style is
 * applied at construction and reapplied on appearing only after a theme change, then Translate
 * sets Title and calls doTranslate. Subclasses register elements with set, fetch them back with
 * get or all, and log through helpers tagged by TagLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.TranslatorUtils;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Draritia.Core.UI.Themes;

namespace Draritia.Core.UI.Pages
{
    public class ContentPage : Xamarin.Forms.ContentPage, HasTranslate
    {
        private StyleSwitcher iSwitcher;

        #region Properties

        public string TranslateKey { get; set; }

        protected string TagLog
        {
            get
            {
                // Empty also covers a value cleared through the setter, so assigning null or ""
                // falls back to the full type name.
                if (iTagLog.IsNullOrEmpty())
                {
                    iTagLog = GetType().FullName;
                }
                return iTagLog;
            }

            set
            {
                iTagLog = value;
            }
        }
        private string iTagLog = "";
        #endregion Properties

        /// <summary>
        /// Registry keyed by id; calling set with an existing id replaces the earlier element.
        /// </summary>
        private IDictionary<string, Element> iViews = new Dictionary<string, Element>();

        public ContentPage(string style=null)
        {
            if (style.IsNullOrEmpty()) style = "Default.Page.Style";

            iSwitcher = new StyleSwitcher(this, style);
            if (iSwitcher.Apply())
            {
                OnAfterApplyTheme();
            }
        }
        
        #region Utilities

        protected IList<Element> all()
        {
            // Returns a new list, so adding to it does not change the registry.
            return iViews.Values.ToList();
        }
        #endregion Utilities
        public string Combine(string key)
        {
            string result = key;
            // Example: TranslateKey "Login" and key "Button" give "Login.Button"; with no
            // TranslateKey, "Button" comes back unchanged.
            if (!TranslateKey.IsNullOrEmpty())
            {
                result = this.TranslateKey + "." + key;
            }

            return result;
        }
        #region Translate

        protected virtual void doTranslate()
        {
        }

        #endregion Translate

        protected T get<T>(string id) where T : Element
        {
            // An unknown id gives null, and a stored element of another type makes the cast throw
            // InvalidCastException.
            if (iViews.ContainsKey(id))
                return (T)iViews[id];
            else
                return null;
        }
        #region Logging

        protected void LogDebug(string messgae, params object[] args)
        {
            // The message always goes through string.Format, even with no args, so literal braces
            // in it must be doubled.
            Log.Debug(TagLog, string.Format(messgae, args));
        }

        protected void LogError(string messgae, params object[] args)
        {
            Log.Error(TagLog, string.Format(messgae, args));
        }

        protected void LogException(string messgae, Exception ex)
        {
            Log.Exception(TagLog, messgae, ex);
        }

        protected void LogFatal(string messgae, params object[] args)
        {
            Log.Fatal(TagLog, string.Format(messgae, args));
        }

        protected void LogInfo(string messgae, params object[] args)
        {
            Log.Info(TagLog, string.Format(messgae, args));
        }

        protected void LogPrivacy(string messgae, params object[] args)
        {
            Log.Privacy(TagLog, string.Format(messgae, args));
        }

        protected void LogWarning(string messgae, params object[] args)
        {
            Log.Warning(TagLog, string.Format(messgae, args));
        }

        #endregion Logging

        #region Override methods

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Lifecycle lines use the full type name rather than TagLog, so a custom TagLog has no
            // effect on them.
            var tag = GetType().FullName;
            Log.Debug(tag, tag + " OnAppearing");

            if (iSwitcher.Apply())
            {
                OnAfterApplyTheme();
            }
            
            Translate();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            var tag = GetType().FullName;
            Log.Debug(tag, tag + " OnDisappearing");
        }
        #endregion Override methods

        #region Public methods

        protected virtual void OnAfterApplyTheme()
        {
        }
        protected T set<T>(T view) where T : Element
        {
            // Uses the element's StyleId as its id, so an element with no StyleId fails in the
            // overload below.
            return set<T>(view.StyleId, view);
        }

        protected T set<T>(string id, T view) where T : Element
        {
            if (id.IsNullOrEmpty()) throw new ArgumentException("Cannot set a view that empty id", "id");

            iViews[id] = view;
            return view;
        }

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
            // A null key is passed on as an empty string.
            return Translator.Translate(key ?? string.Empty);
        }
        #endregion Protected methods
    }
}
