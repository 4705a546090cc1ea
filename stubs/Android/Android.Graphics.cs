// Stand-in for Android.Graphics and Android.Graphics.Drawables (Mono.Android). Drawables keep the
// state they are given; there is no screen, so a canvas draws nowhere and text is measured with a
// plain average advance of 0.55 em per character.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        readonly int argb;

        public Color(int argb) { this.argb = argb; }
        public Color(int r, int g, int b, int a) { argb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff); }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public int ToArgb() => argb;

        public static Color Argb(int a, int r, int g, int b) => new Color(r, g, b, a);
        public static Color Rgb(int r, int g, int b) => new Color(r, g, b, 255);
        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color White => new Color(-1);
        public static Color Red => new Color(unchecked((int)0xffff0000));
        public static Color Gray => new Color(unchecked((int)0xff888888));
        public static Color Blue => new Color(unchecked((int)0xff0000ff));
        public static Color FloralWhite => new Color(unchecked((int)0xfffffaf0));

        public static implicit operator int(Color c) => c.argb;
        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
        public bool Equals(Color other) => argb == other.argb;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => argb;
        public override string ToString() => $"Color [A={A}, R={R}, G={G}, B={B}]";
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    /// <summary>A font family and style; this machine has no font files to load into it.</summary>
    public class Typeface : Java.Lang.Object
    {
        Typeface(string familyName, TypefaceStyle style) { FamilyName = familyName; Style = style; }

        internal string FamilyName { get; }
        public TypefaceStyle Style { get; }
        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);

        public static Typeface DefaultFromStyle(TypefaceStyle style) => style == TypefaceStyle.Normal ? Default : new Typeface(Default.FamilyName, style);

        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface((family ?? Default).FamilyName, style);

        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName ?? Default.FamilyName, style);

        /// <summary>A font file of the app's assets; a missing one throws, as on a device.</summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            if (!File.Exists(mgr.PathOf(path))) throw new Java.Lang.RuntimeException("Font asset not found " + path);
            return new Typeface(path, TypefaceStyle.Normal);
        }
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
        public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
    }

    public class RectF : Java.Lang.Object
    {
        public float Left, Top, Right, Bottom;
        public RectF() { }
        public RectF(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public float Width() => Right - Left;
        public float Height() => Bottom - Top;
    }

    public class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }
        public Color Color { get; set; }
        public float StrokeWidth { get; set; }
        public float TextSize { get; set; } = 12f;
        public Typeface Typeface { get; private set; }
        public Style CurrentStyle { get; private set; } = Style.Fill;

        public void SetStyle(Style style) => CurrentStyle = style;

        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

        /// <summary>Bounds of text[start..end): 0.55 em per character, one em high, from the baseline up.</summary>
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            bounds.Set(0, (int)-Math.Ceiling(TextSize), (int)Math.Ceiling((end - start) * TextSize * 0.55f), 0);
        }

        public class Style : Java.Lang.Object
        {
            Style() { }
            public static Style Fill { get; } = new Style();
            public static Style Stroke { get; } = new Style();
            public static Style FillAndStroke { get; } = new Style();
        }
    }

    public class Path : Java.Lang.Object
    {
        readonly List<(float x, float y, float radius, Direction dir)> circles = new List<(float, float, float, Direction)>();

        public void AddCircle(float x, float y, float radius, Direction dir) => circles.Add((x, y, radius, dir));

        readonly List<(RectF rect, float rx, float ry, Direction dir)> roundRects = new List<(RectF, float, float, Direction)>();

        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) => roundRects.Add((rect, rx, ry, dir));

        public void Reset() { circles.Clear(); roundRects.Clear(); }

        public class Direction : Java.Lang.Object
        {
            Direction() { }
            public static Direction Cw { get; } = new Direction();
            public static Direction Ccw { get; } = new Direction();
        }
    }

    /// <summary>A canvas with no surface: it keeps its save stack, and draws nothing.</summary>
    public class Canvas : Java.Lang.Object
    {
        int saveCount = 1;
        public int SaveCount => saveCount;
        public int Save() => saveCount++;
        public void Restore()
        {
            if (saveCount <= 1) throw new InvalidOperationException("Underflow in restore");
            saveCount--;
        }
        public bool ClipPath(Path path) => true;
        public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
        public void DrawPath(Path path, Paint paint) { }
    }

    /// <summary>An image of a given size; this stand-in keeps no pixels.</summary>
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight);

        /// <summary>The width x height part of source at (x, y), turned by m: a quarter turn swaps the sides.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var degrees = m == null ? 0f : Math.Abs(m.Degrees);
            return degrees == 90f || degrees == 270f ? new Bitmap(height, width) : new Bitmap(width, height);
        }

        public System.Threading.Tasks.Task<bool> CompressAsync(CompressFormat format, int quality, System.IO.Stream stream) => System.Threading.Tasks.Task.FromResult(Compress(format, quality, stream));

        public enum CompressFormat
        {
            Jpeg = 0,
            Png = 1,
            Webp = 2,
        }

        /// <summary>This bitmap holds only its size, no pixels: there is nothing to write, so it reports failure.</summary>
        public bool Compress(CompressFormat format, int quality, System.IO.Stream stream) => false;
    }

    /// <summary>Reads the size of an image file from its header (PNG, GIF, BMP, JPEG).</summary>
    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
            public string OutMimeType { get; set; }
            /// <summary>Decode one pixel in each n x n block (a power of 2; 1 or less decodes all).</summary>
            public int InSampleSize { get; set; }
        }

        /// <summary>
        /// The image's size from its header: null when only bounds are asked for or the file is no
        /// image, else a bitmap of that size (its pixels are not decoded here).
        /// </summary>
        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

        /// <summary>A drawable the app holds: its art is not here, so a blank 1x1 placeholder (null for an id it does not hold).</summary>
        public static Bitmap DecodeResource(Resources res, int id) => DecodeResource(res, id, null);

        public static Bitmap DecodeResource(Resources res, int id, Options opts)
        {
            try { res.GetDrawable(id, null); }
            catch (Resources.NotFoundException) { return null; }
            if (opts != null)
            {
                opts.OutWidth = 1;
                opts.OutHeight = 1;
                if (opts.InJustDecodeBounds) return null;
            }
            return new Bitmap(1, 1);
        }

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            byte[] data;
            try { data = File.ReadAllBytes(pathName); }
            catch (IOException) { data = new byte[0]; }
            catch (UnauthorizedAccessException) { data = new byte[0]; }
            return DecodeByteArray(data, 0, data.Length, opts);
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            int width = -1, height = -1;
            string mime = null;
            var b = new byte[length];
            Array.Copy(data, offset, b, 0, length);
            if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
                height = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
                mime = "image/png";
            }
            else if (b.Length >= 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F')
            {
                width = b[6] | b[7] << 8;
                height = b[8] | b[9] << 8;
                mime = "image/gif";
            }
            else if (b.Length >= 26 && b[0] == 'B' && b[1] == 'M')
            {
                width = BitConverter.ToInt32(b, 18);
                height = Math.Abs(BitConverter.ToInt32(b, 22));
                mime = "image/bmp";
            }
            else if (b.Length >= 4 && b[0] == 0xff && b[1] == 0xd8)
            {
                for (int i = 2; i + 9 < b.Length;)
                {
                    if (b[i] != 0xff) { i++; continue; }
                    int marker = b[i + 1];
                    int segment = b[i + 2] << 8 | b[i + 3];
                    if (marker >= 0xc0 && marker <= 0xcf && marker != 0xc4 && marker != 0xc8 && marker != 0xcc)
                    {
                        height = b[i + 5] << 8 | b[i + 6];
                        width = b[i + 7] << 8 | b[i + 8];
                        mime = "image/jpeg";
                        break;
                    }
                    i += 2 + segment;
                }
            }
            if (opts != null)
            {
                opts.OutWidth = width;
                opts.OutHeight = height;
                opts.OutMimeType = mime;
                if (opts.InJustDecodeBounds) return null;
            }
            var sample = opts != null && opts.InSampleSize > 1 ? opts.InSampleSize : 1;
            return width > 0 && height > 0 ? new Bitmap(Math.Max(1, width / sample), Math.Max(1, height / sample)) : null;
        }

        public static System.Threading.Tasks.Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length, Options opts) => System.Threading.Tasks.Task.FromResult(DecodeByteArray(data, offset, length, opts));
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; } = new Rect();
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        public virtual void SetBounds(int left, int top, int right, int bottom) => Bounds.Set(left, top, right, bottom);
    }

    /// <summary>A bitmap drawn as a drawable; without one, art that is missing here: a blank placeholder.</summary>
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable() { }
        public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public Android.Views.GravityFlags Gravity { get; set; }
        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }

    public enum GradientType { LinearGradient = 0, RadialGradient = 1, SweepGradient = 2 }

    public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }

    public class GradientDrawable : Drawable
    {
        int width = -1, height = -1;

        public ColorStateList Color { get; private set; }
        public float CornerRadius { get; private set; }
        public int[] GetColors() => colors;
        public GradientType GradientType { get; private set; }
        public ShapeType Shape { get; private set; }
        public Orientation CurrentOrientation { get; private set; } = Orientation.TopBottom;
        internal int StrokeWidth { get; private set; } = -1;
        internal int StrokeColor { get; private set; }
        int[] colors;

        public override int IntrinsicWidth => width;
        public override int IntrinsicHeight => height;

        public void SetColor(int argb) { Color = ColorStateList.ValueOf(new Android.Graphics.Color(argb)); colors = null; }
        public void SetColors(int[] colors) { this.colors = colors; Color = null; }
        public void SetCornerRadius(float radius) => CornerRadius = radius;
        public void SetStroke(int width, int color) { StrokeWidth = width; StrokeColor = color; }
        public void SetSize(int width, int height) { this.width = width; this.height = height; }
        public void SetGradientType(GradientType gradient) => GradientType = gradient;
        public void SetShape(ShapeType shape) => Shape = shape;
        public void SetOrientation(Orientation orientation) => CurrentOrientation = orientation;

        public class Orientation : Java.Lang.Object
        {
            Orientation() { }
            public static Orientation TopBottom { get; } = new Orientation();
            public static Orientation LeftRight { get; } = new Orientation();
            public static Orientation RightLeft { get; } = new Orientation();
            public static Orientation BottomTop { get; } = new Orientation();
        }
    }

    public class InsetDrawable : Drawable
    {
        public InsetDrawable(Drawable drawable, int inset) { Drawable = drawable; Inset = inset; }
        public Drawable Drawable { get; }
        internal int Inset { get; }
    }

    /// <summary>Layers drawn in order, each found by the id it was given.</summary>
    public class LayerDrawable : Drawable
    {
        readonly List<Drawable> layers;
        readonly List<int> ids;

        public LayerDrawable(Drawable[] layers)
        {
            this.layers = new List<Drawable>(layers);
            ids = new List<int>();
            foreach (var _ in layers) ids.Add(-1);
        }

        readonly Dictionary<int, (int l, int t, int r, int b)> insets = new Dictionary<int, (int, int, int, int)>();

        public int NumberOfLayers => layers.Count;

        public void SetLayerInset(int index, int l, int t, int r, int b) => insets[index] = (l, t, r, b);

        public Drawable GetDrawable(int index) => layers[index];

        public void SetId(int index, int id) => ids[index] = id;

        public int GetId(int index) => ids[index];

        public Drawable FindDrawableByLayerId(int id)
        {
            for (int i = layers.Count - 1; i >= 0; i--)
                if (ids[i] == id) return layers[i];
            return null;
        }

        public bool SetDrawableByLayerId(int id, Drawable drawable)
        {
            for (int i = layers.Count - 1; i >= 0; i--)
            {
                if (ids[i] == id)
                {
                    layers[i] = drawable;
                    return true;
                }
            }
            return false;
        }

        public override void SetBounds(int left, int top, int right, int bottom)
        {
            base.SetBounds(left, top, right, bottom);
            foreach (var layer in layers) layer?.SetBounds(left, top, right, bottom);
        }
    }
}
