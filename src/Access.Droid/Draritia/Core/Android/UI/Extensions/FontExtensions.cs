/*
 * Helpers that copy an Android typeface and turn Xamarin.Forms font attribute flags into an
 * Android typeface style.
 */
using Android.Graphics;
using Xamarin.Forms;

namespace Draritia.Core.Android.UI.Extensions
{
    public static class FontExtensions
    {
        /// <summary>
        /// A null typeface yields Typeface.Default; otherwise a new typeface is made from the same
        /// family with the same style.
        /// </summary>
        public static Typeface Clone(this Typeface tf)
        {
            if (tf == null)
            {
                return Typeface.Default;
            }

            return Typeface.Create(tf, tf.Style);
        }

        /// <summary>
        /// Each flag is tested separately, so Bold | Italic gives BoldItalic, Bold alone gives
        /// Bold, and None gives Normal.
        /// </summary>
        public static TypefaceStyle ToAndroid(this FontAttributes attr)
        {
            TypefaceStyle result = TypefaceStyle.Normal;
            var isBold = (attr & FontAttributes.Bold) == FontAttributes.Bold;
            var isItalic = (attr & FontAttributes.Italic) == FontAttributes.Italic;

            if (isBold && isItalic)
            {
                result = TypefaceStyle.BoldItalic;
            }
            else if (isBold)
            {
                result = TypefaceStyle.Bold;
            }
            else if (isItalic)
            {
                result = TypefaceStyle.Italic;
            }

            return result;
        }
    }
}
