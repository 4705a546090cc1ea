// Stand-in for the image readers of Android.Provider.MediaStore and Android.Graphics.ImageDecoder
// that the app head calls: they read an image's size from the file a content URI names.
using System;
using Android.Content;

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class Images
        {
            public static class Media
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/images/media");
                public static Android.Graphics.Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url) => Android.Graphics.ImageDecoder.DecodeBitmap(Android.Graphics.ImageDecoder.CreateSource(cr, url));
            }
        }
    }
}

namespace Android.Graphics
{
    public static class ImageDecoder
    {
        public sealed class Source : Java.Lang.Object
        {
            internal Source(string path) { Path = path; }
            internal string Path { get; }
        }

        /// <summary>A source for the file the URI names (a file: URI or a plain path).</summary>
        public static Source CreateSource(ContentResolver cr, Android.Net.Uri uri)
        {
            var text = uri?.ToString();
            if (string.IsNullOrEmpty(text)) throw new ArgumentNullException(nameof(uri));
            var path = text.StartsWith("file://", StringComparison.Ordinal) ? new System.Uri(text).LocalPath : text;
            return new Source(path);
        }

        /// <summary>The image's size read from its header; it fails as Android does when the file is not an image.</summary>
        public static Bitmap DecodeBitmap(Source src)
        {
            var options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(src.Path, options);
            if (options.OutWidth <= 0 || options.OutHeight <= 0)
                throw new Java.IO.IOException("Failed to decode image: " + src.Path);
            return Bitmap.CreateScaledBitmap(null, options.OutWidth, options.OutHeight, false);
        }
    }
}
