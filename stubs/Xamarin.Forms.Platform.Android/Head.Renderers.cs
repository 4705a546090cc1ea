// Stand-in for the Xamarin.Forms Android pieces the app head's renderers use beyond the
// others: the fast Frame renderer (a card with an elevation) and the GetRenderer extension.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    public static class VisualElementExtensions
    {
        /// <summary>The renderer Forms made for the element, or null before it has one.</summary>
        public static IVisualElementRenderer GetRenderer(this VisualElement self) => Platform.GetRenderer(self);
    }
}

namespace Xamarin.Forms.Platform.Android.FastRenderers
{
    /// <summary>Renders a Frame as a card view with an elevation (moved here from Renderers.cs: the app's frame renderer derives from this one).</summary>
    public class FrameRenderer : VisualElementRenderer<Frame>
    {
        public FrameRenderer(Context context) : base(context) { }

        [System.Obsolete("Use the constructor that takes a Context.")]
        public FrameRenderer() { }

        public float CardElevation { get; set; }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public static class ContextExtensions
    {
        /// <summary>The activity the context is, or wraps.</summary>
        public static global::Android.App.Activity GetActivity(this Context context)
        {
            for (var current = context; current != null; current = (current as global::Android.Content.ContextWrapper)?.BaseContext)
            {
                if (current is global::Android.App.Activity activity) return activity;
                if (!(current is global::Android.Content.ContextWrapper)) break;
            }
            return null;
        }
    }

    /// <summary>Renders a Forms WebView as an Android WebView that loads the page the source names.</summary>
    public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
    {
        public WebViewRenderer(Context context) : base(context) { }

        protected override global::Android.Webkit.WebView CreateNativeControl() => new global::Android.Webkit.WebView(Context);

        internal override void UpdateNativeControl()
        {
            if (Element.Source is UrlWebViewSource url && url.Url != Control.Url) Control.LoadUrl(url.Url);
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>A Forms view that shows a native Android view.</summary>
    public class NativeViewWrapper : View
    {
        public NativeViewWrapper(global::Android.Views.View nativeView) { NativeView = nativeView; }

        public global::Android.Views.View NativeView { get; }
    }

    public static class LayoutExtensions
    {
        public static View ToView(this global::Android.Views.View view) => new NativeViewWrapper(view);
    }
}
