// Stand-in for Android.Webkit's WebView, its settings and client, and the attributes that expose C#
// methods to a page's JavaScript, as the app head uses them. There is no browser engine here:
// the view keeps the URL it is asked to load, tells its client when the page is finished, and keeps
// the scripts it is asked to run and the objects it exposes to them.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public interface IValueCallback : Android.Runtime.IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public interface IWebResourceRequest : Android.Runtime.IJavaObject
    {
        Android.Net.Uri Url { get; }
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public string UserAgentString { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;

        [Obsolete]
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) { }

        public virtual void OnPageFinished(WebView view, string url) { }
    }

    public class WebView : Android.Views.ViewGroup
    {
        readonly Dictionary<string, Java.Lang.Object> javascriptInterfaces = new Dictionary<string, Java.Lang.Object>();
        readonly List<string> evaluatedScripts = new List<string>();
        WebViewClient client = new WebViewClient();

        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => javascriptInterfaces;

        public IReadOnlyList<string> EvaluatedScripts => evaluatedScripts;

        public void SetWebViewClient(WebViewClient client) => this.client = client ?? new WebViewClient();

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => javascriptInterfaces[interfaceName] = obj;

        /// <summary>Takes the URL as the page shown and tells the client the page is finished.</summary>
        public void LoadUrl(string url)
        {
            Url = url;
            client.OnPageStarted(this, url, null);
            client.OnPageFinished(this, url);
        }

        /// <summary>Keeps the script; with no engine to run it, the callback gets null.</summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            evaluatedScripts.Add(script);
            resultCallback?.OnReceiveValue(null);
        }

        public override bool OnTouchEvent(Android.Views.MotionEvent e) => true;
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
