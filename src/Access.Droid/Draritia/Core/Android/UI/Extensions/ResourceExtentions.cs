/*
 * Loads an Android drawable from a file-style name. Known image extensions are cut off to form the
 * resource name, which is looked up as a drawable id in the given package and loaded with
 * ResourcesCompat.
 */
using System;
using Android.Content.Res;
using Android.Graphics.Drawables;
using AndroidX.Core.Content.Resources;

namespace Draritia.Core.Android.UI.Extensions
{
    using Resources = global::Android.Content.Res.Resources;

    public static class ResourceExtentions
    {
        private static string[] DRAWABLE_EXTENTIONS = { ".png", ".jpg" };

        public static Drawable GetDrawable(this Resources r, string name, string packageName)
        {
            return ResourcesCompat.GetDrawable(r, r.GetIdentifier(getDrawableName(name), "drawable", packageName), null);
        }

        /// <summary>
        /// Each extension is searched in the original name and the name is cut at the match, so
        /// "logo.png" becomes "logo"; when both extensions match, the later one wins.
        /// </summary>
        private static string getDrawableName(string name)
        {
            var result = name;
            for (int i = 0, size = DRAWABLE_EXTENTIONS.Length; i < size; ++i)
            {
                int index = name.IndexOf(DRAWABLE_EXTENTIONS[i]);
                if (index != -1)
                {
                    result = name.Remove(index);
                }
            }

            return result;
        }
    }
}
