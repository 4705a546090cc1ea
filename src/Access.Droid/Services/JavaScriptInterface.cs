/*
 * Receives strings posted from page JavaScript and passes them to the SAML or OAuth handler given
 * at construction. Each call is logged, and null or empty data is dropped without calling any
 * handler.
 */
using System;
using Android.Webkit;

using Java.Interop;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.Services
{
    public class JavaScriptInterface : Java.Lang.Object
    {
        const string TAG = "[com.cyrodor.Access.Droid.Services.JavaScriptInterface]";
        readonly Action<string> samlActionhandler;
        readonly Action<string> oAuthActionhandler;

        public JavaScriptInterface(Action<string> samlAction, Action<string> oAuthAction)
        {
            this.samlActionhandler = samlAction;
            this.oAuthActionhandler = oAuthAction;
        }

        /// <summary>
        /// Export sets the Java method name the scripts call, and JavascriptInterface lets the
        /// WebView expose the method to page scripts.
        /// </summary>
        [Export]
        [JavascriptInterface]
        public void PostMessage(string data)
        {
            Log.Debug(TAG, "saml login callback: " + data);
            if (!String.IsNullOrEmpty(data))
            {
                // A null handler means messages of that login kind are only logged.
                if (samlActionhandler != null)
                    samlActionhandler(data);
            }
        }

        [Export]
        [JavascriptInterface]
        public void OAuthPostMessage(string data)
        {
            Log.Debug(TAG, "OAuth login callback: " + data);
            if (!String.IsNullOrEmpty(data))
            {
                if (oAuthActionhandler != null)
                    oAuthActionhandler(data);
            }
        }
    }
}
