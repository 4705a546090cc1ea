// Stand-in for Xamarin.Forms' Android platform helpers: making renderers for elements, the
// app's drawables by name, and the conversions of Forms colours and fonts.
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
    public static class Platform
    {
        public static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null);

        public static IVisualElementRenderer GetRenderer(VisualElement bindable) => (IVisualElementRenderer)bindable.GetValue(RendererProperty);

        public static void SetRenderer(VisualElement bindable, IVisualElementRenderer value) => bindable.SetValue(RendererProperty, value);

        /// <summary>The renderer registered for the element's type (a plain one when none is), set to the element.</summary>
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            var type = Internals.Registrar.Registered.GetHandlerTypeForObject(element);
            IVisualElementRenderer renderer = null;
            if (type != null && typeof(IVisualElementRenderer).IsAssignableFrom(type))
            {
                var withContext = type.GetConstructor(new[] { typeof(Context) });
                renderer = (IVisualElementRenderer)(withContext != null ? withContext.Invoke(new object[] { context }) : Activator.CreateInstance(type));
            }
            renderer ??= new DefaultRenderer(context);
            renderer.SetElement(element);
            return renderer;
        }

        sealed class DefaultRenderer : VisualElementRenderer<VisualElement>
        {
            public DefaultRenderer(Context context) : base(context) { }
        }
    }

    public static class ResourceManager
    {
        /// <summary>The app's drawable of that file name (extension dropped), or null when it holds none.</summary>
        public static Drawable GetDrawable(Context context, string name)
        {
            var id = GetDrawableByName(context, name);
            return id == 0 ? null : context.Resources.GetDrawable(id, null);
        }

        /// <summary>The id of the app's drawable of that file name, or 0 when it holds none.</summary>
        public static int GetDrawableByName(string name) => GetDrawableByName(Forms.Context ?? global::Android.App.Application.Context, name);

        static int GetDrawableByName(Context context, string name)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            var fileName = System.IO.Path.GetFileNameWithoutExtension(name).ToLowerInvariant();
            return context.Resources.GetIdentifier(fileName, "drawable", context.PackageName);
        }
    }

    public static class ColorExtensions
    {
        /// <summary>The colour as 8-bit ARGB; Color.Default has no value and gives transparent.</summary>
        public static AColor ToAndroid(this Color self)
        {
            if (self.IsDefault) return AColor.Transparent;
            return new AColor((int)(255 * self.R), (int)(255 * self.G), (int)(255 * self.B), (int)(255 * self.A));
        }

        public static AColor ToAndroid(this Color self, Color defaultColor) => self.IsDefault ? defaultColor.ToAndroid() : self.ToAndroid();
    }

    public static class FontExtensions
    {
        public static Typeface ToTypeface(this Font self)
        {
            var style = TypefaceStyle.Normal;
            if ((self.FontAttributes & FontAttributes.Bold) != 0) style |= TypefaceStyle.Bold;
            if ((self.FontAttributes & FontAttributes.Italic) != 0) style |= TypefaceStyle.Italic;
            return self.FontFamily == null ? Typeface.DefaultFromStyle(style) : Typeface.Create(self.FontFamily, style);
        }

        /// <summary>The font size in scaled pixels; a named size is looked up with the platform.</summary>
        public static float ToScaledPixel(this Font self)
        {
            if (self.IsDefault) return 14;
            if (self.UseNamedSize) return (float)Device.GetNamedSize(self.NamedSize, typeof(Label), false);
            return (float)self.FontSize;
        }
    }
}
