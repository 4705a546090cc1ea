/*
 * Keeps every navigation inside the WebView it serves. After each page loads, it defines the
 * JavaScript functions authenSaml and authenOAuth, which forward their argument to the object
 * named CSharp. Those calls reach JavaScriptInterface.PostMessage and OAuthPostMessage. The script
 * text hardcodes CSharp, so ACTION_NAME and the scripts must change together.
 */
using System;

using Android.Webkit;

using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.Services
{
    public class CyrodorSamlWebViewClient : WebViewClient
    {
        const string TAG = "[com.cyrodor.Access.Droid.Services.CyrodorSamlWebViewClient]";

        const string JAVA_SCRIPT_CONVERT = "function authenSaml(data){CSharp.PostMessage(data);}";
        const string OAUTH_JAVA_SCRIPT_CONVERT = "function authenOAuth(data){CSharp.OAuthPostMessage(data);}";

        public const string ACTION_NAME = "CSharp";

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            if (view != null)
            {
                view.LoadUrl(request.Url.ToString());
            }

            // Returning true tells the WebView the navigation was handled here, so the URL loads
            // in this view instead of going to another app.
            return true;
        }

        [Obsolete]
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (view != null && !String.IsNullOrEmpty(url))
            {
                view.LoadUrl(url);
            }

            return true;
        }

        /// <summary>
        /// The functions are defined again on every finished page, because each new page starts
        /// with a fresh script context.
        /// </summary>
        public override void OnPageFinished(WebView view, string url)
        {
            if (view != null && !String.IsNullOrEmpty(url))
            {
                Log.Debug(TAG, "OnPageFinished execute convert scripts");
                view.EvaluateJavascript(JAVA_SCRIPT_CONVERT, null);
                view.EvaluateJavascript(OAUTH_JAVA_SCRIPT_CONVERT, null);
                Log.Debug(TAG, "OnPageFinished execute convert scripts completed");
            }
        }
    }
}
